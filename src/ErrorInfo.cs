/*
 * Holds one search result as six string slots, which ErrorLookup first fills with blanks of the
 * maximum length and then overwrites with the matched columns.
 */
namespace ErrorSearch
{
    /// <summary>
    /// 文字列データ（検索結果の格納領域）
    /// </summary>
    public class StringData
    {
        /// <summary>
        /// 文字列
        /// </summary>
        public string data;
    }

    /// <summary>
    /// エラー情報
    /// </summary>
    public class ErrorInfo
    {
        public StringData errorCode = new StringData();
        public StringData categoryName = new StringData();
        public StringData moduleName = new StringData();
        public StringData description = new StringData();
        public StringData cause = new StringData();
        public StringData approach = new StringData();

        /// <summary>
        /// 6 項目をデータファイルの列の順に返す
        /// </summary>
        internal StringData[] Fields
        {
            // Each call builds a new array, but its elements are the same objects, so writing to
            // an element's data changes this ErrorInfo.
            get { return new[] { errorCode, categoryName, moduleName, description, cause, approach }; }
        }
    }
}
