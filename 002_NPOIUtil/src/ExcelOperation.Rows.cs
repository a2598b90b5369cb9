using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;


namespace NPOIUtil
{
	public partial class ExcelOperation
	{
		#region 打开工作簿
		/// <summary>
		/// Opens the file as the rest of the class does: .xls and .dll as the old binary format,
		/// anything else as the XML format. The caller closes the workbook and the file system.
		/// </summary>
		private static IWorkbook OpenWorkbook(string filename, out NPOIFSFileSystem npoifsFileSystem)
		{
			npoifsFileSystem = null;
			var fileInfo = new FileInfo(filename);
			var fileExtend = Path.GetExtension(filename).ToLower();
			if (fileExtend == ".xls" || fileExtend == ".dll")
			{
				npoifsFileSystem = new NPOIFSFileSystem(fileInfo);
				return new NPOI.HSSF.UserModel.HSSFWorkbook(npoifsFileSystem);
			}
			return new NPOI.XSSF.UserModel.XSSFWorkbook(fileInfo);
		}

		/// <summary>
		/// Runs change on the named sheet and writes the workbook back to the file.
		/// </summary>
		private static void ChangeSheet(string filename, string tablename, Action<ISheet> change)
		{
			FileStream excelStream = null;
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				workboot = OpenWorkbook(filename, out npoifsFileSystem);
				var sheet = workboot.GetSheet(tablename);
				if (sheet == null)
				{
					throw new Exception("该文件不存在表" + tablename);
				}
				change(sheet);
				excelStream = File.Open(filename, FileMode.Create, FileAccess.Write);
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
		/// True when every property marked with the condition attribute has equal values in both.
		/// </summary>
		private static bool ConditionsMatch<T>(T left, T right, Type conditionAttribute)
		{
			return left.GetType().GetProperties()
				.Where(property => property.GetCustomAttributes(conditionAttribute, false).Length > 0)
				.All(property => Equals(property.GetValue(left), property.GetValue(right)));
		}
		#endregion

		#region 表转化为实体集合
		/// <summary>
		/// Every row after the header row, a missing row skipped, as entities.
		/// </summary>
		private static List<T> GetEntities<T>(ISheet sheet, string fileExtend)
		{
			List<T> entities = new List<T>();
			for (var i = 1; i <= sheet.LastRowNum; i++)
			{
				var row = sheet.GetRow(i);
				if (row != null)
					entities.Add(GetEntity<T>(row));
			}
			return entities;
		}

		/// <summary>
		/// The sheet as a table of text columns named by the header row, one row per data row.
		/// </summary>
		private static DataTable GetFileDatas(ISheet sheet, string fileExtend)
		{
			DataTable table = new DataTable(sheet.SheetName);
			var headerRow = sheet.GetRow(0);
			if (headerRow == null)
				return table;
			for (var j = 0; j < headerRow.LastCellNum; j++)
			{
				table.Columns.Add(Convert.ToString(headerRow.GetCell(j)), typeof(string));
			}
			for (var i = 1; i <= sheet.LastRowNum; i++)
			{
				var row = sheet.GetRow(i);
				if (row == null)
					continue;
				var dataRow = table.NewRow();
				for (var j = 0; j < table.Columns.Count; j++)
				{
					dataRow[j] = Convert.ToString(row.GetCell(j));
				}
				table.Rows.Add(dataRow);
			}
			return table;
		}
		#endregion

		#region 更新数据
		/// <summary>
		/// Rewrites every row whose UpdateCondition properties equal the entity's.
		/// </summary>
		public static void Update<T>(string filename, string tablename, T entity)
		{
			ChangeSheet(filename, tablename, sheet =>
			{
				for (var i = 1; i <= sheet.LastRowNum; i++)
				{
					var row = sheet.GetRow(i);
					if (row != null && ConditionsMatch(GetEntity<T>(row), entity, typeof(CustomAttributes.UpdateConditionAttribute)))
						Update<T>(row, entity);
				}
			});
		}
		#endregion

		#region 删除数据
		/// <summary>
		/// Removes every row whose DeleteCondition properties equal the entity's; the rows below
		/// move up, so the others keep their order.
		/// </summary>
		public static void Delete<T>(string filename, string tablename, T entity)
		{
			ChangeSheet(filename, tablename, sheet =>
			{
				for (var i = sheet.LastRowNum; i >= 1; i--)
				{
					var row = sheet.GetRow(i);
					if (row == null || !ConditionsMatch(GetEntity<T>(row), entity, typeof(CustomAttributes.DeleteConditionAttribute)))
						continue;
					sheet.RemoveRow(row);
					var lastRowNum = sheet.LastRowNum;
					if (i >= lastRowNum)
						continue;
					// Shifting leaves the old last row behind empty.
					sheet.ShiftRows(i + 1, lastRowNum, -1);
					sheet.RemoveRow(sheet.GetRow(lastRowNum));
				}
			});
		}
		#endregion

		#region 获取表头
		/// <summary>
		/// The header texts of the sheet at sheetIndex, in column order.
		/// </summary>
		public static List<string> GetFileHeaderNames(string filename, int sheetIndex)
		{
			IWorkbook workboot = null;
			NPOIFSFileSystem npoifsFileSystem = null;
			try
			{
				workboot = OpenWorkbook(filename, out npoifsFileSystem);
				var headerRow = workboot.GetSheetAt(sheetIndex).GetRow(0);
				if (headerRow == null)
					return new List<string>();
				return headerRow.Cells.Select(cell => cell.StringCellValue.Trim()).ToList();
			}
			finally
			{
				if (workboot != null)
					workboot.Close();
				if (npoifsFileSystem != null)
					npoifsFileSystem.Close();
			}
		}
		#endregion
	}
}
