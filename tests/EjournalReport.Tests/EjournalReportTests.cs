/*
 * Integration tests that load rows into the pos database, then fetch the receipt-number report
 * page over HTTP and compare the table rows it renders. The TestRows fixture is built before the
 * tests in EjournalReportTests run, so every test sees the loaded rows. Page fetches the page,
 * requires success and an empty error label, and returns the HTML. Rows then pulls each table's
 * rows by caption so that assertions compare pipe-joined cell strings.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

namespace EjournalReport.Tests;

// Loads data.sql into the database that start.sh made, through the mysql client.
public class TestRows
{
    public TestRows()
    {
        // The database name is the client argument and the script goes through standard input;
        // closing that input ends the script, so WaitForExit can return.
        var mysql = Process.Start(new ProcessStartInfo("mysql", "pos") { RedirectStandardInput = true })!;
        mysql.StandardInput.Write(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.sql")));
        mysql.StandardInput.Close();
        mysql.WaitForExit();
        // A non-zero exit fails the fixture, so every test in the class fails.
        Assert.Equal(0, mysql.ExitCode);
    }
}

// Asks the page as start.sh serves it, on 127.0.0.1:8080.
public class EjournalReportTests : IClassFixture<TestRows>
{
    const string Receipts = "Receipt & E-Journal";
    const string FullTax = "Receipt Full Tax & E-Journal Full Tax";
    static readonly HttpClient Client = new() { BaseAddress = new Uri("http://127.0.0.1:8080/") };

    static async Task<string> Page(string query)
    {
        var response = await Client.GetAsync("EjournalReport_ViewReceiptNumber.aspx?" + query);
        var html = await response.Content.ReadAsStringAsync();
        // The body becomes the failure message, so a server error page shows in the test output.
        Assert.True(response.IsSuccessStatusCode, html);
        Assert.Contains("<span id=\"lbError\"></span>", html);
        return html;
    }

    // The rows of the table with that caption, each as its cells joined by '|'.
    static string[] Rows(string html, string caption)
    {
        // Without RegexOptions.Singleline, a line break inside the table breaks the match, giving
        // an empty string and no rows.
        var table = Regex.Match(html, "<caption>" + Regex.Escape(caption) + "</caption>(.*?)</table>").Groups[1].Value;
        return Regex.Matches(table, "<tr style='min-width:980px;height: 23px;'>(.*?)</tr>")
            .Select(row => string.Join("|", Regex.Matches(row.Groups[1].Value, "<td[^>]*>(.*?)</td>").Select(cell => cell.Groups[1].Value)))
            .ToArray();
    }

    [Fact]
    public async Task ListsTheDaysReceiptsAndFullTaxInvoicesBesideTheEjournal()
    {
        var html = await Page("shopId=901&date=2026-12-01");

        // Missing e-journal entries show as &nbsp; among receipts but as an empty cell among
        // full-tax invoices.
        Assert.Equal(new[]
        {
            "1|RC122026/000001|RC122026/000001",
            "2|RC122026/000002|&nbsp;",
            "3|RC122026/000003|RC122026/000003",
        }, Rows(html, Receipts));
        Assert.Equal(new[]
        {
            "1|FT122026/000001|FT122026/000001",
            "2|FT122026/000002|",
        }, Rows(html, FullTax));
    }

    [Fact]
    public async Task EjournalSideLeadsWhenItHasMoreRows()
    {
        var html = await Page("shopId=903&date=2026-12-01");

        // Here the left column holds &nbsp; where only the e-journal has a row.
        Assert.Equal(new[]
        {
            "1|RC122026/000001|RC122026/000001",
            "2|&nbsp;|RC122026/000008",
        }, Rows(html, Receipts));
        Assert.Equal(new[]
        {
            "1|FT122026/000001|FT122026/000001",
            "2|&nbsp;|FT122026/000002",
        }, Rows(html, FullTax));
    }

    [Fact]
    public async Task DayWithoutRowsSaysNoData()
    {
        var html = await Page("shopId=901&date=2026-11-30");

        // Each table is expected to hold one row whose single cell is the no-data text.
        Assert.Equal(new[] { "ไม่มีข้อมูล" }, Rows(html, Receipts));
        Assert.Equal(new[] { "ไม่มีข้อมูล" }, Rows(html, FullTax));
    }

    [Fact]
    public async Task ShopIdThatIsNoNumberShowsNoTable()
    {
        var html = await Page("shopId=abc&date=2026-12-01");

        // A non-numeric shopId renders no table, yet Page still finds the error label empty.
        Assert.DoesNotContain("<table", html);
    }
}
