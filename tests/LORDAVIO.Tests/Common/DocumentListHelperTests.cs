/*
 * Tests DocumentListHelper. Documents from the shared database are refreshed into its tab view,
 * and the rows of each tab's list are read back. The tests check which tab each document lands in
 * and its status colour, including after a search.
 */
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Mobile.Common.Helper;
using LORDAVIO.Mobile.Common.ViewModel;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.PullToRefresh;
using Syncfusion.Maui.TabView;
using Xunit;

namespace LORDAVIO.Tests.Common;

[Collection("Database")]
public class DocumentListHelperTests
{
    readonly CommonDatabase _db = new();

    /// <summary>
    /// Reads a tab's rows by unwrapping its content as an SfPullToRefresh holding an SfListView;
    /// content laid out any other way throws InvalidCastException.
    /// </summary>
    static List<DocumentModel> Rows(SfTabItem tab) =>
        ((SfListView)((SfPullToRefresh)tab.Content).PullableContent).ItemsSource.Cast<DocumentModel>().ToList();

    [Fact]
    public void RefreshUI_PutsEachDocumentInTheTabAndStatusGroupItsStatusGives()
    {
        var documents = Ioc.Resolve<IDocumentService>().GetDocuments(CommonDatabase.PrjDocSettingId, 0, 50).ToList();
        documents.Single(x => x.Id == 102).IsConflict = true;
        var helper = new DocumentListHelper();
        helper.InitTabView();

        helper.RefreshUI(documents);

        Assert.Equal(new[] { "Conflict", "Action (My Company)", "All" }, helper.TabView.Items.Select(x => x.Header));
        // Marking document 102 as a conflict puts it, and only it, in the first tab.
        Assert.Equal(new[] { 102L }, Rows(helper.TabView.Items[0]).Select(x => x.Id));

        helper.TabView.SelectedIndex = 2;

        var rows = Rows(helper.TabView.Items[2]).OrderBy(x => x.Id).ToList();
        Assert.Equal(new[] { (101L, "Open"), (103L, "Closed") }, rows.Select(x => (x.Id, x.StatusName)));
        Assert.Equal(Color.FromArgb("#0067b1"), rows[0].StatusTextColor);
        Assert.Equal(Color.FromArgb("#7ac943"), rows[1].StatusTextColor);
        Assert.Empty(CommonDatabase.Errors);
    }

    [Fact]
    public void Searching_KeepsTheStatusColourOfDocumentsWithoutAddressees()
    {
        var documents = Ioc.Resolve<IDocumentService>().GetDocuments(CommonDatabase.PrjDocSettingId, 0, 50).ToList();
        var helper = new DocumentListHelper();
        helper.InitTabView();
        // The search text is set before RefreshUI, so the refresh applies it; of these documents
        // only 103 is expected to match "0103".
        helper.OnSearching("0103");

        helper.RefreshUI(documents);
        helper.TabView.SelectedIndex = 1;

        var row = Assert.Single(Rows(helper.TabView.Items[1]));
        Assert.Equal(103L, row.Id);
        Assert.Equal(Color.FromArgb("#7ac943"), row.StatusTextColor);
        Assert.Empty(CommonDatabase.Errors);
    }
}
