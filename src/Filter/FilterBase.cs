/*
 * Shared base for search filters: a map from name to checked state, whose checked names are joined
 * into a comma-separated string.
 */
using System.Collections.Generic;
using System.Linq;

namespace ErrorSearch.Filter
{
    /// <summary>
    /// 検索フィルタの共通部分：名前とチェック状態の一覧
    /// </summary>
    public abstract class FilterBase
    {
        /// <summary>
        /// 名前とチェック状態（データファイルの順）
        /// </summary>
        public Dictionary<string, bool> DataList { get; protected set; } = new Dictionary<string, bool>();

        /// <summary>
        /// チェックされた名前のカンマ区切り
        /// </summary>
        public string ListString
        {
            // With A checked, B unchecked and C checked, this gives "A,C"; with nothing checked,
            // it is empty.
            get { return string.Join(",", DataList.Where(pair => pair.Value).Select(pair => pair.Key)); }
        }

        /// <summary>
        /// チェック状態を設定する
        /// </summary>
        public void SetCheckState(string name, bool state)
        {
            // Adds the name if it is not yet in the map.
            DataList[name] = state;
        }

        /// <summary>
        /// データファイルの行（読めない場合は空）
        /// </summary>
        protected static List<string[]> DataRows()
        {
            return ErrorLookup.ReadDataFile() ?? new List<string[]>();
        }
    }
}
