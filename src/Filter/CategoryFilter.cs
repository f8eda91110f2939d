/*
 * Lists every category that appears in the data file, each initially checked.
 */
namespace ErrorSearch.Filter
{
    /// <summary>
    /// カテゴリフィルタ
    /// </summary>
    public class CategoryFilter : FilterBase
    {
        public CategoryFilter()
        {
            foreach (string[] row in DataRows())
            {
                DataList[row[ErrorLookup.CategoryCol]] = true;
            }
        }
    }
}
