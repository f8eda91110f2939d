/*
 * Checks the error lookup and its two filters against the shared data file. SearchExecute runs a
 * search and reports the match count and six field lengths. The caller sizes an ErrorInfo array
 * from that count, AllocateStringData prepares its strings from the lengths, and SearchResult
 * copies the matches in. The filter tests read the category and module lists that come from the
 * same data file.
 */
using System.Linq;
using ErrorSearch;
using ErrorSearch.Filter;
using Xunit;

// The lookup keeps its matches and data file path in static fields, and the forms share one display
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ErrorLookupTests
{
    [Fact]
    public void SearchExecute_MatchesCodeInAnyCase_ByLanguageCategoryAndModule_InFileOrder()
    {
        // Six length slots filled by SearchExecute; index 3 is checked below against the longest
        // description.
        var lengths = new int[6];
        int dataNum;
        Assert.Equal(0, ErrorLookup.SearchExecute("0x8007274c", "Socket", "Network", "ja", out dataNum, lengths));
        Assert.Equal(1, dataNum);

        // Lists are comma-separated; Kernel has no match for this code, so the results come back
        // as Service then Http.
        Assert.Equal(0, ErrorLookup.SearchExecute("0x80000001", "Kernel,Service,Http", "System,Network", "en", out dataNum, lengths));
        var list = new ErrorInfo[dataNum];
        ErrorLookup.AllocateStringData(ref list, lengths);
        Assert.Equal(0, ErrorLookup.SearchResult(dataNum, list));
        Assert.Equal(new[] { "Service", "Http" }, list.Select(info => info.moduleName.data));
        Assert.Equal(list.Max(info => info.description.data.Length), lengths[3]);
        // Asking for more results than the last search found gives a nonzero code.
        Assert.NotEqual(0, ErrorLookup.SearchResult(dataNum + 1, list));

        // A match needs both its module and its category selected: Service belongs to System and
        // Http to Network, so each narrowed search keeps one match.
        Assert.Equal(0, ErrorLookup.SearchExecute("0x80000001", "Service,Http", "Network", "en", out dataNum, lengths));
        Assert.Equal(1, dataNum);
        Assert.Equal(0, ErrorLookup.SearchExecute("0x80000001", "Service", "System,Network", "en", out dataNum, lengths));
        Assert.Equal(1, dataNum);
        // A well-formed but unknown code still succeeds, with a count of zero.
        Assert.Equal(0, ErrorLookup.SearchExecute("0x12345678", "Kernel", "System", "en", out dataNum, lengths));
        Assert.Equal(0, dataNum);
    }

    [Fact]
    public void SearchExecute_RejectsCodesThatAreNotHexWith0x()
    {
        int dataNum;
        // Empty, no prefix, seven digits, a non-hex digit and nine digits each give -6.
        foreach (string code in new[] { "", "80000001", "0x8000001", "0x8000000G", "0x800000011" })
        {
            Assert.Equal(-6, ErrorLookup.SearchExecute(code, "Kernel", "System", "en", out dataNum, new int[6]));
        }
    }

    [Fact]
    public void MissingDataFile_FailsTheSearch_AndLeavesTheFiltersEmpty()
    {
        string path = ErrorLookup.DataFilePath;
        // Points the static path at a file that does not exist; finally restores it so later tests
        // read the real data.
        ErrorLookup.DataFilePath = path + ".missing";
        try
        {
            int dataNum;
            Assert.Equal(-1, ErrorLookup.SearchExecute("0x80000001", "Service", "System", "en", out dataNum, new int[6]));
            // Filters built after the failed load find no data, so both lists are empty.
            Assert.Empty(new CategoryFilter().DataList);
            Assert.Empty(new ModuleFilter().DataList);
        }
        finally
        {
            ErrorLookup.DataFilePath = path;
        }
    }

    [Fact]
    public void CategoryFilter_ListsFileOrderAllChecked_ListStringDropsUnchecked()
    {
        var filter = new CategoryFilter();
        Assert.Equal(new[] { "System", "Storage", "Network" }, filter.DataList.Keys);
        // Unchecked entries stay in DataList but are left out of the comma-joined ListString.
        filter.SetCheckState("Storage", false);
        Assert.Equal("System,Network", filter.ListString);
    }

    [Fact]
    public void ModuleFilter_UpdateList_ListsModulesOfCategories_KeepingStates()
    {
        var filter = new ModuleFilter();
        Assert.Equal(new[] { "Kernel", "Disk", "Service", "Http", "Socket" }, filter.DataList.Keys);
        filter.SetCheckState("Http", false);
        // CategoryList takes effect only on UpdateList; Http stays unchecked through the rebuild,
        // and Kernel and Service come back checked when System returns.
        filter.CategoryList = "Network";
        filter.UpdateList();
        Assert.Equal(new[] { "Http", "Socket" }, filter.DataList.Keys);
        Assert.Equal("Socket", filter.ListString);
        filter.CategoryList = "System,Network";
        filter.UpdateList();
        Assert.Equal("Kernel,Service,Socket", filter.ListString);
    }
}
