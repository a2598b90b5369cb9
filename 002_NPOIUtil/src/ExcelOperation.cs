/*
 * Reads and rewrites Excel workbooks on disk with NPOI, and maps sheet rows to and from objects of
 * a caller's type. Every public method opens the file itself: the HSSF model for ".xls" and ".dll"
 * paths (only ".xls" in GetHeadersIndex), XSSF for anything else. It then reads or changes a
 * sheet, writes the whole workbook back to a path, and closes the workbook, stream and file system
 * in a finally block. Column order for entity types comes from each public property's
 * SequenceAttribute.No, so cell i always pairs with the i-th property in that order. Duplicate
 * checks compare only properties marked with AddConditionAttribute.
 */
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;


namespace NPOIUtil
{
	public partial class ExcelOperation
    {
        #region 复制指定的excel文件
        /// <summary>
        /// 复制指定的excel文件
        /// </summary>
        public static string CopyFile(string sourceFileName, string destFileName)
        {
            // Stays empty unless loading succeeds; the first sheet's name is the only result the
            // caller gets back.
            string tablename = string.Empty;
            FileStream excelStream = null;
            IWorkbook workbook = null;
            NPOIFSFileSystem npoifsFileSystem = null;
            try
            {
                var fileInfo = new FileInfo(sourceFileName);
                var fileExtend = Path.GetExtension(sourceFileName).ToLower();
                // The extension picks the parser: the binary HSSF model needs an NPOIFSFileSystem
                // wrapper, while XSSF reads the FileInfo directly.
                if (fileExtend == ".xls" || fileExtend == ".dll")
                {
                    npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
                    workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
                }
                else
                {
                    workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
                }
                tablename = workbook.GetSheetName(0);
                // FileMode.Create truncates an existing destination, so the copy fully replaces it
                // rather than overlaying old bytes.
                excelStream = File.Open(destFileName, FileMode.Create, FileAccess.Write);
                workbook.Write(excelStream);
            }
            finally
            {
                // Closes in reverse order of dependency, and the null checks let a failure part
                // way through the try block still release whatever was opened.
                if (workbook != null)
                    workbook.Close();
                if (excelStream != null)
                    excelStream.Close();
                if (npoifsFileSystem != null)
                    npoifsFileSystem.Close();
            }
            return tablename;
        }
        #endregion

        #region 获取第一行的列的索引
        /// <summary>
        /// Maps each trimmed header text in the first row of the first sheet to its zero-based
        /// column index. For example, a header cell " Name " in column C yields the entry "Name" →
        /// 2.
        /// </summary>
        public static Dictionary<string, int> GetHeadersIndex(string fileName)
        {
            IWorkbook workbook = null;
            NPOIFSFileSystem npoifsFileSystem = null;
            Dictionary<string, int> dictHeaders = new Dictionary<string, int>();
            try
            {
                var fileInfo = new FileInfo(fileName);
                // Unlike the other methods, only ".xls" selects HSSF here; a ".dll" path goes to
                // XSSF.
                if (Path.GetExtension(fileName).ToLower() == ".xls")
                {
                    npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
                    workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
                }
                else
                {
                    workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
                }
                var sheet = workbook.GetSheetAt(0);
                if (sheet == null)
                {
                    throw new Exception("位置[0]处不存在表");
                }
                var headerRow = sheet.GetRow(0);
                if (headerRow == null)
                {
                    throw new Exception("位置[0]处不存在行");
                }
                // Cells holds only cells that exist, so blank gaps in the header row produce no
                // entries.
                foreach (var headerCell in headerRow.Cells)
                {
                    // Dictionary.Add throws if two headers trim to the same text, so header names
                    // must be unique after trimming.
                    dictHeaders.Add(headerCell.StringCellValue.Trim(), headerCell.ColumnIndex);
                }
                    
            }
            finally
            {
                if (workbook != null)
                    workbook.Close();
                if (npoifsFileSystem != null)
                    npoifsFileSystem.Close();
            }
            return dictHeaders;
        }
        #endregion

        #region 追加一列表的数据
        /// <summary>
        /// Appends one row per entity below the current last row of the named sheet and saves over
        /// the same file. The sheet must already exist, because GetSheet's result is used without a
        /// check.
        /// </summary>
        public static void AppendFromList<T>(string fileName, string tablename, List<T> entities)
		{
			FileStream excelStream = null;
			ISheet sheet = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				var fileInfo = new FileInfo(fileName);
				var fileExtend = Path.GetExtension(fileName).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				sheet = workboot.GetSheet(tablename);
				var properties = typeof(T).GetProperties();
				for (int i = 0; i < entities.Count; i++)
				{
					// LastRowNum is re-read on every pass, so each new row lands directly under
					// the one just added. On a sheet holding only a header at row 0, three
					// entities go to rows 1, 2 and 3.
					IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
					for (var j = 0; j < properties.Length; j++)
					{
						// Pre-creates one cell per property so that Update can fill them by
						// position in Cells.
						row.Cells.Add(row.CreateCell(j));
					}
					Update<T>(row, entities[i]);
				}
				// Opens without truncating, so the serialized workbook is written from the start
				// of the existing file.
				excelStream = File.Open(fileName, FileMode.Open, FileAccess.Write);
				workboot.Write(excelStream);
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
		}
		#endregion

		#region 将数据表导入到一个工作簿
		/// <summary>
		/// 将数据表导入到一个工作簿,先删除原来的工作簿再生成
		/// </summary>
		public static void ImportToSingleSheetWithCover<T>(string fileName, string tablename, List<T> entities)
		{
			FileStream excelStream = null;
			ISheet sheet = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				var fileInfo = new FileInfo(fileName);
				var fileExtend = Path.GetExtension(fileName).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				// The old sheet, when there is one, is removed and a new sheet with the same name is
				// created, so its previous rows are dropped and the sheet now sits last in the workbook.
				var index = workboot.GetSheetIndex(tablename);
				if (index >= 0)
					workboot.RemoveSheetAt(index);
				sheet = workboot.CreateSheet(tablename);
				var headerRow = sheet.CreateRow(0);
				// Headers and values share this SequenceAttribute ordering. A property without the
				// attribute makes the cast yield null and the .No access throw.
				var properties = typeof(T).GetProperties()
					.OrderBy(property => ((SequenceAttribute)property.GetCustomAttribute(typeof(SequenceAttribute), false)).No).ToArray();
				for (int headerIndex = 0; headerIndex < properties.Length; headerIndex++)
				{
					headerRow.Cells.Add(headerRow.CreateCell(headerIndex));
					var description = properties[headerIndex].GetCustomAttribute(typeof(System.ComponentModel.DescriptionAttribute), false) as System.ComponentModel.DescriptionAttribute;
					if (description == null)
					{
						// Stops the whole import when a column has no DescriptionAttribute. The
						// exception escapes before anything is written, so the file is left as it
						// was.
						throw new Exception("属性" + properties[headerIndex].Name + "未添加DescriptionAttribute");
					}
					headerRow.Cells[headerIndex].SetCellValue(description.Description);
				}
				for (int i = 0; i < entities.Count; i++)
				{
					// Data rows start at 1 because row 0 was just filled with headers, so entity i
					// always goes to row i + 1.
					IRow row = sheet.CreateRow(i + 1);
					for (var j = 0; j < properties.Length; j++)
					{
						row.Cells.Add(row.CreateCell(j));
					}
					Update<T>(row, entities[i]);
				}
				// Truncating the file matters here, because the removed sheet can make the new
				// output shorter than the old file.
				excelStream = File.Open(fileName, FileMode.Create, FileAccess.Write);
				workboot.Write(excelStream);
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
		}
		#endregion

		#region 将一张表独立出来
		/// <summary>
		/// Moves one sheet out of the source workbook: it is copied into destfileName, and also
		/// into backupName when given, then deleted from the source, and the source is saved.
		/// </summary>
		public static void ExportSingleSheetWithCut(string sourcefileName, string tablename, string destfileName,
			string backupName = "")
		{
			FileStream excelStream = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				var fileInfo = new FileInfo(sourcefileName);
				var fileExtend = Path.GetExtension(sourcefileName).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				// The index is captured before the copies so that RemoveSheetAt afterwards targets
				// the same sheet.
				var index = workboot.GetSheetIndex(tablename);
				ISheet sheet = workboot.GetSheet(tablename);
				// The copies must happen before removal, because the sheet object is read from the
				// still-open source workbook.
				SaveSingleSheetAs(sheet, tablename, destfileName);
				if (!string.IsNullOrEmpty(backupName))
					SaveSingleSheetAs(sheet, tablename, backupName);
				workboot.RemoveSheetAt(index);
				// Truncation keeps the rewritten source from keeping trailing bytes of the larger
				// original.
				excelStream = File.Open(sourcefileName, FileMode.Create, FileAccess.Write);
				workboot.Write(excelStream);
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
		}

		/// <summary>
		/// Copies one sheet into another workbook file, creating that file first if needed. When
		/// the target already exists, its other sheets are kept and the copy is added beside them.
		/// </summary>
		private static void SaveSingleSheetAs(ISheet sheet, string tablename, string destfileName)
		{
			FileStream excelStream = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				// CreateFile does nothing if the file exists; otherwise it writes an empty
				// workbook whose format follows the target's extension, so the load below always
				// finds a readable file.
				ExcelOperation.CreateFile(destfileName);
				var fileInfo = new FileInfo(destfileName);
				var fileExtend = Path.GetExtension(destfileName).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				// NPOI's CopyTo takes the target workbook and new sheet name, and the two true
				// flags keep cell styles and formulas in the copy.
				sheet.CopyTo(workboot, tablename, true, true);
				excelStream = File.Open(destfileName, FileMode.Open, FileAccess.Write);
				workboot.Write(excelStream);
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
		}
		#endregion

		#region 特定表数据方法
		#region 导出数据
		/// <summary>
		/// Rebuilds a file from scratch: it deletes the old file, creates an empty workbook, adds
		/// the sheet with the given header texts, and then reopens the file to append one row per
		/// entity.
		/// </summary>
		public static void Export<T>(string filename, string tablename, List<string> exportHeaders, List<T> exportEntities)
		{
			FileStream excelStream = null;
			ISheet sheet = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				//先强制删除存在的文件
				File.Delete(filename);
				ExcelOperation.CreateFile(filename);
				// CreateTabel saves and closes its own workbook, which is why the file is opened
				// again below to see the new sheet.
				ExcelOperation.CreateTabel(filename, tablename, exportHeaders);
				var fileInfo = new FileInfo(filename);
				var fileExtend = Path.GetExtension(filename).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				sheet = workboot.GetSheet(tablename);
				for (int i = 0; i < exportEntities.Count; i++)
				{
					// No cells are pre-created here; Update adds any missing cell at an index past
					// the row's current cell count.
					Update<T>(sheet.CreateRow(sheet.LastRowNum + 1), exportEntities[i]);
				}
				excelStream = File.Open(filename, FileMode.Open, FileAccess.Write);
				workboot.Write(excelStream);
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
		}
        #endregion

		#region 依据后缀判断类型创建空文件
		/// <summary>
		/// Writes an empty workbook whose format follows the extension, but only when no file
		/// exists at the path; an existing file is never touched.
		/// </summary>
		public static void CreateFile(string filename)
		{
			FileStream excelStream = null;
			IWorkbook workboot = null;
			try
			{
				if (File.Exists(filename))
					return;
				var fileExtend = Path.GetExtension(filename).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook();
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook();
				}
				// The new workbook has no sheets; callers add sheets afterwards, as Export and
				// SaveSingleSheetAs do.
				excelStream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Write);
				workboot.Write(excelStream);
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
			}
		}
        #endregion

		#region 判断特定表是否存在
		/// <summary>
		/// Reports whether a sheet with the given name exists, by loading the workbook and testing
		/// GetSheet for null. The file is never written.
		/// </summary>
		public static bool TableExits(string filename, string tablename)
		{
			bool existsFlag = false;
			FileStream excelStream = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				var fileInfo = new FileInfo(filename);
				var fileExtend = Path.GetExtension(filename).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				var sheet = workboot.GetSheet(tablename);
				if (sheet != null)
					existsFlag = true;
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
			return existsFlag;
		}
		#endregion

		#region 创建Sheet页,如果不存在
		/// <summary>
		/// 如果表不存在就创建表
		/// </summary>
		public static void CreateTabel(string filename, string tablename, List<string> tableHeaders)
		{
			FileStream excelStream = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			
			try
			{
				var fileInfo = new FileInfo(filename);
				var fileExtend = Path.GetExtension(filename).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				var sheet = workboot.GetSheet(tablename);
				if (sheet != null)
					return;
				sheet = workboot.CreateSheet(tablename);
				var headerRow = sheet.CreateRow(0);
				for (int headerIndex = 0; headerIndex < tableHeaders.Count; headerIndex++)
				{
					headerRow.Cells.Add(headerRow.CreateCell(headerIndex));
					headerRow.Cells[headerIndex].SetCellValue(tableHeaders[headerIndex]);
				}
				excelStream = File.Open(filename, FileMode.Open, FileAccess.Write);
				workboot.Write(excelStream);
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
		}

		/// <summary>
		/// 根据实体创建某一张表
		/// </summary>
		public static void CreateTabel(string filename, string tablename, Type entityType)
		{
			FileStream excelStream = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				var fileInfo = new FileInfo(filename);
				var fileExtend = Path.GetExtension(filename).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				var sheet = workboot.GetSheet(tablename);
				if (sheet != null)
					return;
				sheet = workboot.CreateSheet(tablename);
				var headerRow = sheet.CreateRow(0);
				var properties = entityType.GetProperties()
					.OrderBy(property => ((SequenceAttribute)property.GetCustomAttribute(typeof(SequenceAttribute), false)).No).ToArray();
				for (int headerIndex = 0; headerIndex < properties.Length; headerIndex++)
				{ 
					headerRow.Cells.Add(headerRow.CreateCell(headerIndex));
					var description = properties[headerIndex].GetCustomAttribute(typeof (System.ComponentModel.DescriptionAttribute), false) as System.ComponentModel.DescriptionAttribute;
					if (description == null)
					{
						throw new Exception("属性" + properties[headerIndex].Name + "未添加DescriptionAttribute");
					}
					headerRow.Cells[headerIndex].SetCellValue(description.Description);
				}
				excelStream = File.Open(filename, FileMode.Open, FileAccess.Write);
				workboot.Write(excelStream);
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
		}

        #endregion

		#region 更新一行
		/// <summary>
		/// 更新特定一行的数据
		/// </summary>
		private static void Update<T>(IRow row, T entity, List<string> modifyProperties)
		{
			var properties = entity.GetType().GetProperties().OrderBy(property => ((SequenceAttribute)property.GetCustomAttribute(typeof(SequenceAttribute), false)).No).ToArray();

			for (int i = 0; i < properties.Length; i++)
			{
				if (modifyProperties.Contains(properties[i].Name))
				{
					row.Cells[i].SetCellValue(Convert.ToString(properties[i].GetValue(entity)));
				}
			}
		}

		/// <summary>
		/// Writes every property of the entity as text into the row, in SequenceAttribute order.
		/// The property order comes from entity.GetType(), so a derived runtime type contributes
		/// its own properties too.
		/// </summary>
		private static void Update<T>(IRow row, T entity)
		{
			var properties = entity.GetType().GetProperties().OrderBy(property => ((SequenceAttribute)property.GetCustomAttribute(typeof(SequenceAttribute), false)).No).ToArray();

			for (int i = 0; i < properties.Length; i++)
			{
				// Creates the cell when the row is short. For an empty row and three properties,
				// each pass hits this branch and creates cells 0, 1 and 2.
				if (i >= row.Cells.Count)
				{
					// Convert.ToString turns a null property value into an empty string, so null
					// values become blank text cells instead of throwing.
					row.CreateCell(i).SetCellValue(Convert.ToString(properties[i].GetValue(entity)));
				}
				else
					row.Cells[i].SetCellValue(Convert.ToString(properties[i].GetValue(entity)));
			}
		}

		/// <summary>
		/// Updates only the properties named in modifyProps, each placed at its position in the
		/// full SequenceAttribute order. If the order is A, B, C and modifyProps is { "C" }, only
		/// cell 2 is set.
		/// </summary>
		private static void Update<T>(IRow row, T entity, string[] modifyProps)
		{
			var properties = entity.GetType().GetProperties().OrderBy(property => ((SequenceAttribute)property.GetCustomAttribute(typeof(SequenceAttribute), false)).No).ToList();
			var modifyProperties = properties.Where(property => modifyProps.Contains(property.Name)).ToArray();
			for (var i = 0; i < modifyProperties.Length; i++)
			{
				int index = properties.IndexOf(modifyProperties[i]);
				row.Cells[index].SetCellValue(Convert.ToString(modifyProperties[i].GetValue(entity)));
			}
		}
		#endregion
		#endregion

		#region 新增数据，找到对应的数据比较，如果相同则提示已存在
		/// <summary>
		/// Appends one record to the named sheet unless a row already matches it on every
		/// AddConditionAttribute property. It returns the duplicate message in that case, or an
		/// empty string once the row is saved. The file and sheet must already exist.
		/// </summary>
		public static string AddFileData<T>(string filename, string tablename, T data, 
			bool useSimilar = true, bool useUnited = true, bool usePrimary = true)
		{
			FileStream excelStream = null;
			ISheet sheet = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				var fileInfo = new FileInfo(filename);
				var fileExtend = Path.GetExtension(filename).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				sheet = workboot.GetSheet(tablename);
				// Loads all current rows as entities so that the new record can be compared
				// against them in memory.
				var destVals = GetEntities<T>(sheet, fileExtend);
				var dataProperties = data.GetType().GetProperties();
				var properties = dataProperties.OrderBy(property => ((SequenceAttribute)property.GetCustomAttribute(typeof(SequenceAttribute), false)).No).ToArray();
				var propConditions = dataProperties.Where(property => property.GetCustomAttributes(typeof(CustomAttributes.AddConditionAttribute), false).Length > 0).ToArray();
				//排除重复
				var duplicationMessage = ExcelOperation.GetDataRepeatMessage<T>(data, -1 ,destVals, propConditions);
				if (!string.IsNullOrEmpty(duplicationMessage))
				{
					return duplicationMessage;
				}
				var row = sheet.CreateRow(sheet.LastRowNum + 1);
				for (var j = 0; j < properties.Length; j++)
				{
					// The cells are created as string cells, matching the text values Update
					// writes.
					row.Cells.Add(row.CreateCell(j, CellType.String));
				}
				Update<T>(row, data);
				excelStream = File.Open(filename, FileMode.Open, FileAccess.Write);
				workboot.Write(excelStream);
				// Returning from inside try still runs the finally block, so the workbook and
				// stream are closed before the caller sees the result.
				return string.Empty;
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
		}

		#region 依据数据条件判断数据重复规则一
		/// <summary>
		/// 依据数据条件判断数据重复规则
		/// </summary>
		private static string GetDataRepeatMessage<T>(T data, int rowIndex, List<T> destVals, PropertyInfo[] keyProps)
		{
			string message = string.Empty;
			if (rowIndex >= 0)
			{
				// For batches, the prefix states how many records were already taken and the
				// 1-based number of this one. rowIndex 2 reports 2 already taken and row 3.
				message = string.Format("已导入{0}行,第{1}行", rowIndex, rowIndex + 1);
			}
			for (var i = 0; i < destVals.Count; i++)
			{
				bool isRepeat = true;
				for (var j = 0; j < keyProps.Length; j++)
				{
					// object.Equals compares boxed values, so an int key matches only another int
					// of the same value, not a double of equal size.
					if (!keyProps[j].GetValue(destVals[i]).Equals(keyProps[j].GetValue(data)))
					{
						isRepeat = false;
						break;
					}
				}
				if (isRepeat)
				{
					return message + "要添加数据已存在\r\n";
				}
			}
			return string.Empty;
		}
		#endregion 导入数据
		#endregion

		#region 导入数据的重复判断
		/// <summary>
		/// 和sourceVals的val.Sequence位置一一比较,如果配置元素相同，则重复,避免多次读取
		/// 注意如果是新增数据用下面的方法否则会影响效率
		/// </summary>
		public static string AppendFileRange<T>(string filename, string tablename, List<T> sourceVals)
		{
			FileStream excelStream = null;
			ISheet sheet = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				ExcelOperation.CreateFile(filename);
				var fileInfo = new FileInfo(filename);
				var fileExtend = Path.GetExtension(filename).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				sheet = workboot.GetSheet(tablename);
				if (sheet == null)
				{
					sheet = workboot.CreateSheet(tablename);
					var headerRow = sheet.CreateRow(0);
					var properties = typeof(T).GetProperties().OrderBy(property => ((SequenceAttribute)property.GetCustomAttribute(typeof(SequenceAttribute), false)).No).ToArray();
					for (int headerIndex = 0; headerIndex < properties.Length; headerIndex++)
					{
						headerRow.Cells.Add(headerRow.CreateCell(headerIndex));
						var description = properties[headerIndex].GetCustomAttribute(typeof(System.ComponentModel.DescriptionAttribute), false) as System.ComponentModel.DescriptionAttribute;
						if (description == null)
						{
							throw new Exception("属性" + properties[headerIndex].Name + "未添加DescriptionAttribute");
						}
						headerRow.Cells[headerIndex].SetCellValue(description.Description);
					}
				}
				// Read after any sheet creation, so for a new sheet the existing set holds only
				// whatever GetEntities returns for a header-only sheet.
				var destVals = GetEntities<T>(sheet, fileExtend);
				var dataProperties = typeof(T).GetProperties();
				var orderedProperties = dataProperties.OrderBy(property => ((SequenceAttribute)property.GetCustomAttribute(typeof(SequenceAttribute), false)).No).ToArray();
				var propConditions = dataProperties.Where(property => property.GetCustomAttributes(typeof(CustomAttributes.AddConditionAttribute), false).Length > 0).ToArray();
				string messageDuplicate = string.Empty;
				for (var i = 0; i < sourceVals.Count; i++)
				{
					//排除重复
					messageDuplicate = ExcelOperation.GetDataRepeatMessage<T>(sourceVals[i], i, destVals, propConditions);
					if (!string.IsNullOrEmpty(messageDuplicate))
						break;
					
					var row = sheet.CreateRow(sheet.LastRowNum + 1);
					for (var j = 0; j < orderedProperties.Length; j++)
					{
						row.Cells.Add(row.CreateCell(j));
					}
					Update<T>(row, sourceVals[i]);
					// Adding the written record to destVals lets later records in the same batch
					// be rejected as duplicates of it.
					destVals.Add(sourceVals[i]);
				}
				// Runs even after a break, so the records accepted before the duplicate are
				// written to the file.
				excelStream = File.Open(filename, FileMode.Open, FileAccess.Write);
				workboot.Write(excelStream);
				return messageDuplicate;
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
		}
		#endregion

		#region 获取文件中的数据根据条件
		/// <summary>
		/// 从表中查找数据特定的数据
		/// </summary>
		public static DataTable GetFileDatas(string filename, string tablename, Dictionary<string, string> conditions)
		{
			DataTable data = new DataTable();
			IWorkbook workboot = null;
			ISheet sheet = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				var fileInfo = new FileInfo(filename);
				var fileExtend = Path.GetExtension(filename).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				sheet = workboot.GetSheet(tablename);
				if (sheet == null)
				{
					return null;
				}
				var entities = GetFileDatas(sheet, fileExtend);
				List<string> queryFilter = new List<string>();
				if (conditions != null)
				{
					foreach (var condition in conditions)
					{
						// A value containing % becomes a LIKE test, and anything else an equality
						// test. Values are inserted verbatim, so text must arrive already quoted:
						// {"Name":"'A%'","Age":"3"} gives "Name like 'A%' and Age = 3".
						if (condition.Value.Contains("%"))
						{
							queryFilter.Add(condition.Key + " like " + condition.Value);
						}
						else
							queryFilter.Add(condition.Key + " = " + condition.Value);
					}
					// An empty but non-null dictionary joins to an empty filter, and
					// DataTable.Select with an empty filter returns every row.
					var selectedRows = entities.Select(string.Join(" and ", queryFilter) ?? "");
					// Clone copies only the columns, so ImportRow can add the selected rows to a
					// table that does not belong to entities.
					data = entities.Clone();
					foreach (var selectedRow in selectedRows)
						data.ImportRow(selectedRow);
				}
				else data = entities.Copy();
			}
			catch (Exception ex)
			{
				// Rethrowing with throw ex resets the exception's stack trace to this point.
				throw ex;
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
			return data;
		}

		/// <summary>
		/// 转化一行数据为实体
		/// </summary>
		private static T GetEntity<T>(IRow row)
		{
			Type entityType = typeof(T);
			T entity = (T)Activator.CreateInstance(entityType);
			var properties = entityType.GetProperties()
				.OrderBy(property => ((SequenceAttribute)property.GetCustomAttribute(typeof(SequenceAttribute), false)).No).ToArray();
			for (var i = 0; i < properties.Length; i++)
			{
				object cellValue = null;
				if (row.GetCell(i) == null)
				{
					cellValue = null;
				}
				else if (row.GetCell(i).CellType == CellType.Numeric || row.GetCell(i).CellType == CellType.Formula
					&& row.GetCell(i).CachedFormulaResultType == CellType.Numeric)
				{
					// Numeric cells and numeric formula results are read as double, boolean ones as
					// bool; every other non-empty cell is read as text.
					cellValue = row.GetCell(i).NumericCellValue;
				}
				else if (row.GetCell(i).CellType == CellType.Boolean || row.GetCell(i).CellType == CellType.Formula
					&& row.GetCell(i).CachedFormulaResultType == CellType.Boolean)
					cellValue = row.GetCell(i).BooleanCellValue;
				else
					cellValue = row.GetCell(i).StringCellValue;
				if (properties[i].PropertyType == typeof(string))
				{
					properties[i].SetValue(entity, Convert.ToString(cellValue));
				}
				else if (properties[i].PropertyType == typeof(Int32))
				{
					// A missing or blank cell is converted from "0", so it yields 0 instead of
					// throwing. A numeric cell read as 2.5 becomes 2, since Convert.ToInt32 rounds
					// halves to even.
					properties[i].SetValue(entity, Convert.ToInt32(Convert.ToString(cellValue) == string.Empty ? "0" : cellValue));
				}
				else if (properties[i].PropertyType == typeof(double))
				{
					properties[i].SetValue(entity, Convert.ToDouble(Convert.ToString(cellValue) == string.Empty ? "0" : cellValue));
				}
				else if (properties[i].PropertyType == typeof(decimal))
				{
					properties[i].SetValue(entity, Convert.ToDecimal(Convert.ToString(cellValue) == string.Empty ? "0" : cellValue));
				}

			}
			return entity;
		}

		/// <summary>
		/// 转化指定索引位置的表为实体集合
		/// </summary>
		public static List<T> GetEntities<T>(string filename, int sheetIndex)
		{
			List<T> entities = new List<T>();
			FileStream excelStream = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				var fileInfo = new FileInfo(filename);
				var fileExtend = Path.GetExtension(filename).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				var sheet = workboot.GetSheetAt(sheetIndex);
				if (sheet == null)
				{
					throw new Exception(string.Format("该文件位置{0}处不存在表", sheetIndex));
				}
				entities = GetEntities<T>(sheet, fileExtend);
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
			return entities;
		}

		/// <summary>
		/// 转化指定的表为实体集合
		/// </summary>
		public static List<T> GetEntities<T>(string filename, string sheetName)
		{
			List<T> entities = new List<T>();
			FileStream excelStream = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				var fileInfo = new FileInfo(filename);
				var fileExtend = Path.GetExtension(filename).ToLower();
				if (fileExtend == ".xls" || fileExtend == ".dll")
				{
					npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
					workboot = new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
				}
				else
				{
					workboot = new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
				}
				var sheet = workboot.GetSheet(sheetName);
				if (sheet == null)
				{
					throw new Exception("该文件不存在表" + sheetName);
				}
				entities = GetEntities<T>(sheet, fileExtend);
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (excelStream != null)
					excelStream.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
			return entities;
		}
		#endregion
	}
}
