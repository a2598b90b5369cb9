// Stand-in for the maker's GtrCommonUtil library (not served anywhere): written from the program's calls.
using System;
using System.IO;
using GtrCommonUtil.ControlsBinding;

namespace GtrCommonUtil
{
    public static class CommonUtil
    {
        /// <summary>
        /// Copies every public read-write property of the source's runtime type onto the existing
        /// target (a new one of that type when target is null), so bindings on the target see it.
        /// </summary>
        public static void DeepCopyByReflect<T>(T source, ref T target)
        {
            if (source == null)
                return;
            if (target == null)
                target = (T)Activator.CreateInstance(source.GetType());
            foreach (var property in source.GetType().GetProperties())
            {
                var targetProperty = target.GetType().GetProperty(property.Name);
                if (property.CanRead && targetProperty != null && targetProperty.CanWrite)
                    targetProperty.SetValue(target, property.GetValue(source));
            }
            // Bindings that show several properties see the whole copy, not just its first part.
            (target as BindableBase)?.Notify(string.Empty);
        }

        /// <summary>
        /// Deletes the files in path older than the given number of days; a missing folder is no
        /// error.
        /// </summary>
        public static void CleanUPPath(string path, int days)
        {
            if (!Directory.Exists(path))
                return;
            foreach (var file in new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories))
            {
                if (file.LastWriteTime < DateTime.Now.AddDays(-days))
                    file.Delete();
            }
        }
    }
}
