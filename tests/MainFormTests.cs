/*
 * Drives the forms through their controls, found by name, as a user would: typing a code and
 * clicking search, ticking filter rows, choosing a language. The constructor and Dispose reset the
 * saved settings so each test starts from defaults, while tests that close a form reload the
 * settings to read what it stored. The Search and Names helpers read result and filter grids back
 * as strings.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ErrorSearch;
using ErrorSearch.Properties;
using Xunit;

/// <summary>
/// The jobs, through the forms as Program starts them. No test reaches a MessageBox: it would block.
/// </summary>
public class MainFormTests : IDisposable
{
    public MainFormTests()
    {
        Settings.Default.Reset();
        // Forces English UI texts so labels and details match the English strings asserted below.
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
    }

    public void Dispose()
    {
        // Hide, not Close: on Mono, disposing the result grid with a selected row raises SelectionChanged with no row
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Hide();
        }
        // Clears whatever a test saved, such as window bounds or language, before the next test.
        Settings.Default.Reset();
    }

    private static MainForm Start()
    {
        var form = new MainForm();
        // The filter grids are filled by the time Show returns, as the first test relies on.
        form.Show();
        return form;
    }

    private static T Find<T>(Control form, string name) where T : Control
    {
        // Searches nested controls too; Single fails the test if the name is missing or found
        // twice.
        return (T)form.Controls.Find(name, true).Single();
    }

    private static string[] Search(MainForm form, string code)
    {
        Find<TextBox>(form, "eCodeText").Text = code;
        Find<Button>(form, "searchBtn").PerformClick();
        // Each row becomes code, category and module joined by spaces, from columns 1 to 3.
        return Find<DataGridView>(form, "resultListDGV").Rows.Cast<DataGridViewRow>()
            .Select(row => row.Cells[1].Value + " " + row.Cells[2].Value + " " + row.Cells[3].Value).ToArray();
    }

    private static string[] Names(MainForm form, string grid)
    {
        // Column 1 holds the name; column 0 holds the check box the filter tests set.
        return Find<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[1].Value).ToArray();
    }

    [Fact]
    public void Start_FillsFilters_AndTheNextStartRestoresTheWindow()
    {
        MainForm form = Start();
        Assert.Equal(new[] { "System", "Storage", "Network" }, Names(form, "catFilterDGV"));
        Assert.Equal(5, Names(form, "modFilterDGV").Length);

        Find<Button>(form, "filterBtn").PerformClick();
        form.Bounds = new Rectangle(30, 40, 720, 500);
        Find<Panel>(form, "searchResultPanel").Width = 400;
        // Closing stores bounds, filter visibility and panel width; Reload rereads them so the
        // next Start sees the stored values.
        form.Close();
        Settings.Default.Reload();

        form = Start();
        Assert.Equal(new Rectangle(30, 40, 720, 500), form.Bounds);
        Assert.True(Find<Panel>(form, "filterPanel").Visible);
        Assert.Equal(new[] { "System", "Storage", "Network" }, Names(form, "catFilterDGV"));
        Assert.Equal(400, Find<Panel>(form, "searchResultPanel").Width);
    }

    [Fact]
    public void HexSearch_ListsEveryMatch_AndSelectingARowShowsItsDetails()
    {
        MainForm form = Start();
        // Digits without 0x are accepted in hex mode and shown with the prefix.
        Assert.Equal(new[] { "0x80000001 System Service", "0x80000001 Network Http" }, Search(form, "80000001"));
        Assert.Equal(2, Search(form, "0x80000001").Length);

        // Selecting a row fills the details box with that match's code, category, module and
        // description.
        Find<DataGridView>(form, "resultListDGV").Rows[1].Selected = true;
        string details = Find<RichTextBox>(form, "eInfoRichText").Text;
        foreach (string text in new[] { "0x80000001", "Network", "Http", "HTTP method.", "request method.", "supports." })
        {
            Assert.Contains(text, details);
        }
    }

    [Fact]
    public void DecimalSearch_SignedAndUnsignedFindTheSameCode()
    {
        MainForm form = Start();
        Find<RadioButton>(form, "rdoDecimal").Checked = true;
        // In decimal mode 0x80000001 typed as signed -2147483647 is shown as typed, and the
        // details give both the decimal and the hex form.
        Assert.Equal("-2147483647 System Service", Search(form, "-2147483647")[0]);
        Find<DataGridView>(form, "resultListDGV").Rows[0].Selected = true;
        Assert.StartsWith("Error\t-2147483647(0x80000001)\n", Find<RichTextBox>(form, "eInfoRichText").Text);
        // Unsigned 2147483649 has the same bits, so the same two matches come back, shown as
        // typed.
        Assert.Equal("2147483649 Network Http", Search(form, "2147483649")[1]);
    }

    [Fact]
    public void Filters_WidenTheWindow_AndNarrowTheModulesAndResults()
    {
        MainForm form = Start();
        int width = form.Width;
        Find<Button>(form, "filterBtn").PerformClick();
        Assert.True(form.Width > width);

        // Row 3 is Http in file order, so unchecking it leaves only the System match.
        Find<DataGridView>(form, "modFilterDGV").Rows[3].Cells[0].Value = false;
        Assert.Equal(new[] { "0x80000001 System Service" }, Search(form, "80000001"));

        var categories = Find<DataGridView>(form, "catFilterDGV");
        // Unchecking System drops Kernel and Service from the module grid; with only some
        // categories on, the select-all box turns indeterminate.
        categories.Rows[0].Cells[0].Value = false;
        Assert.Equal(new[] { "Disk", "Http", "Socket" }, Names(form, "modFilterDGV"));
        Assert.Equal(CheckState.Indeterminate, Find<CheckBox>(form, "catSelChk").CheckState);

        // clicking a name toggles that row's check
        typeof(MainForm).GetMethod("catFilterDGV_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { categories, new DataGridViewCellEventArgs(1, 2) });
        // Cell (1,2) is the Network name, so Network turns off and only Storage's Disk remains.
        Assert.Equal(new[] { "Disk" }, Names(form, "modFilterDGV"));

        // Checking the select-all box turns every category on and restores all five modules.
        Find<CheckBox>(form, "catSelChk").CheckState = CheckState.Checked;
        Assert.All(categories.Rows.Cast<DataGridViewRow>(), row => Assert.True((bool)row.Cells[0].Value));
        Assert.Equal(5, Names(form, "modFilterDGV").Length);

        // Hiding the filter panel again returns the window to its width before the first toggle.
        Find<Button>(form, "filterBtn").PerformClick();
        Assert.Equal(width, form.Width);
    }

    [Fact]
    public void Environment_Japanese_IsSaved_AndTheNextSearchShowsJapaneseTexts()
    {
        var environment = new EnvironmentForm();
        environment.Show();
        Find<RadioButton>(environment, "rdoJapanese").Checked = true;
        // OK stores the choice; Reload confirms it reached the saved settings.
        Find<Button>(environment, "okBtn").PerformClick();
        Settings.Default.Reload();
        Assert.Equal("ja", Settings.Default.Language);

        MainForm form = Start();
        Search(form, "0xC0000034");
        Find<DataGridView>(form, "resultListDGV").Rows[0].Selected = true;
        // A new form reads the saved language, so the details come from the Japanese texts.
        Assert.Contains("オブジェクト名が見つかりません。", Find<RichTextBox>(form, "eInfoRichText").Text);
    }

    [Fact]
    public void Version_ShowsTheAssemblyVersion()
    {
        var version = new VersionForm();
        // The form is never shown; its labels are already set after construction.
        Assert.Equal("ErrorSearch", Find<Label>(version, "productLabel").Text);
        Assert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), Find<Label>(version, "versionLabel").Text);
    }
}
