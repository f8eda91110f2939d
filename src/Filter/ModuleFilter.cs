/*
 * Lists the modules of the data file, optionally limited to the categories in CategoryList, and
 * keeps check states across refreshes.
 */
using System.Collections.Generic;
using System.Linq;

namespace ErrorSearch.Filter
{
    /// <summary>
    /// モジュールフィルタ
    /// </summary>
    public class ModuleFilter : FilterBase
    {
        /// <summary>
        /// 対象カテゴリのカンマ区切り（null なら全カテゴリ）
        /// </summary>
        public string CategoryList { get; set; }

        public ModuleFilter()
        {
            UpdateList();
        }

        /// <summary>
        /// 対象カテゴリのモジュールだけを一覧にする（一覧にあったモジュールはチェック状態を保つ）
        /// </summary>
        public void UpdateList()
        {
            string[] categories = (CategoryList == null) ? null : CategoryList.Split(',');
            var list = new Dictionary<string, bool>();
            foreach (string[] row in DataRows())
            {
                if ((categories == null) || categories.Contains(row[ErrorLookup.CategoryCol]))
                {
                    bool state;
                    // A module seen before keeps its state and a new one starts checked. With X
                    // unchecked and Y new, X stays false, Y becomes true, and modules outside the
                    // categories drop out.
                    list[row[ErrorLookup.ModuleCol]] = !DataList.TryGetValue(row[ErrorLookup.ModuleCol], out state) || state;
                }
            }
            DataList = list;
        }
    }
}
