/*
 * Turns Favourite records into FavoriteModel rows for a MAUI list and builds their formatted text,
 * highlighting search words in yellow. CoverToViewModel clears and refills the single
 * ViewModelSource collection, then calls UpdateFormattedString on each new model, so the same
 * collection instance is returned on every call.
 */
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Mobile.Common.Drawing;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.ObjectModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Mobile.Common.ViewModel
{
    public class FavoriteModelManager
    {
        public FavoriteModelManager() { }
        /// <summary>
        /// The one collection shared by all calls to CoverToViewModel. It is cleared and refilled
        /// but never replaced, so anything bound to it sees the new rows.
        /// </summary>
        public ObservableCollection<FavoriteModel> ViewModelSource = new ObservableCollection<FavoriteModel>();

        /// <summary>
        /// Appends to existing spans, so it expects fresh FormattedString objects and non-null
        /// Title, CrteriaContent and Count. Default black spans are added first and are replaced
        /// only in a field that matches a search word.
        /// </summary>
        public void UpdateFormattedString(FavoriteModel item, string searchString)
        {
            // Default format
            item.TitleFormat.Spans.Add(new Span() { Text = item.Title, TextColor = Colors.Black, FontAttributes = FontAttributes.Bold });
            item.CrteriaContentFormat.Spans.Add(new Span() { Text = item.CrteriaContent, TextColor = Colors.Black });
            item.CountFormat.Spans.Add(new Span() { Text = item.Count, TextColor = Colors.Black });

            //Update format
            List<string> SearchKeyWords = new List<string>();

            if (!string.IsNullOrEmpty(searchString))
            {
                // Asterisks are dropped and the text is split on single spaces, so "site  rep*"
                // gives "site", "" and "rep"; the empty entry is skipped below. A null or empty
                // search leaves the list empty, so only the defaults remain.
                searchString = searchString.Replace("*", "");
                //split search string
                SearchKeyWords = searchString.ToLower().Split(" ").ToList();

            }

            if (SearchKeyWords.Count > 0)
            {
                // Each flag is cleared after its field's first match, so a field highlights only
                // one word. That is the first word in search order found in the field, at its
                // first occurrence.
                bool isCrteriaContentSet = true, isTitleSet = true, IsCountSet = true;
                var titleResult = 0;
                var CrteriaContentResult = 0;
                var CountResult = 0;
                foreach (var word in SearchKeyWords)
                {
                    if (!string.IsNullOrEmpty(word))
                    {
                        // The comparison ignores case, and the substrings are cut from the field
                        // itself, so the field keeps its own casing. Example: title "Site Report"
                        // with the word "rep" gives "Site ", then a highlighted "Rep", then "ort".
                        titleResult = item.Title.IndexOf(word, StringComparison.CurrentCultureIgnoreCase);
                        if (titleResult >= 0 && isTitleSet == true)
                        {
                            if (isTitleSet)
                                item.TitleFormat.Spans.Clear();
                            isTitleSet = false;
                            item.TitleFormat.Spans.Add(new Span() { Text = item.Title.Substring(0, titleResult), TextColor = Colors.Black, FontAttributes = FontAttributes.Bold });
                            item.TitleFormat.Spans.Add(new Span() { Text = item.Title.Substring(titleResult, word.Length), TextColor = Colors.Black, BackgroundColor = CXColors.CXHighlightYellow, FontAttributes = FontAttributes.Bold });
                            item.TitleFormat.Spans.Add(new Span() { Text = item.Title.Substring(titleResult + word.Length), TextColor = Colors.Black, FontAttributes = FontAttributes.Bold });
                        }
                        
                        CrteriaContentResult = item.CrteriaContent.IndexOf(word, StringComparison.CurrentCultureIgnoreCase);
                        if (CrteriaContentResult >= 0 && isCrteriaContentSet == true)
                        {
                            if (isCrteriaContentSet)
                                item.CrteriaContentFormat.Spans.Clear();
                            isCrteriaContentSet = false;
                            item.CrteriaContentFormat.Spans.Add(new Span() { Text = item.CrteriaContent.Substring(0, CrteriaContentResult), TextColor = Colors.Black });
                            item.CrteriaContentFormat.Spans.Add(new Span() { Text = item.CrteriaContent.Substring(CrteriaContentResult, word.Length), TextColor = Colors.Black, BackgroundColor = CXColors.CXHighlightYellow });
                            item.CrteriaContentFormat.Spans.Add(new Span() { Text = item.CrteriaContent.Substring(CrteriaContentResult + word.Length), TextColor = Colors.Black });
                        }

                        // Count is the text of LastSyncCount, so a digit search such as "12" can
                        // highlight part of it.
                        CountResult = item.Count.IndexOf(word, StringComparison.CurrentCultureIgnoreCase);
                        if (CountResult >= 0 && IsCountSet == true)
                        {
                            if (IsCountSet)
                                item.CountFormat.Spans.Clear();
                            IsCountSet = false;
                            item.CountFormat.Spans.Add(new Span() { Text = item.Count.Substring(0, CountResult), TextColor = Colors.Black });
                            item.CountFormat.Spans.Add(new Span() { Text = item.Count.Substring(CountResult, word.Length), TextColor = Colors.Black, BackgroundColor = CXColors.CXHighlightYellow });
                            item.CountFormat.Spans.Add(new Span() { Text = item.Count.Substring(CountResult + word.Length), TextColor = Colors.Black });
                        }
                    }                   
                }
            }
        }

        /// <summary>
        /// Builds one model per favourite in list order, with empty criteria content and the same
        /// icon file for every row.
        /// </summary>
        public ObservableCollection<FavoriteModel> CoverToViewModel(List<Favourite> favList, string searchString)
        {
            ViewModelSource.Clear();
            for (var i = 0; i <= favList.Count() - 1; i++)
            {
                if (i >= favList.Count())
                {
                    break;
                }

                var item = favList[i];
                var model = new FavoriteModel()
                {
                    Id = item.Id,
                    Title = item.Title,
                    Count = item.LastSyncCount.ToString(),
                    CrteriaContent = "",
                    CrteriaContentFormat = new FormattedString(),
                    TitleFormat = new FormattedString(),
                    CountFormat = new FormattedString(),
                };

                // Runs after the FormattedString objects are created above, since
                // UpdateFormattedString appends to them.
                UpdateFormattedString(model, searchString);
                model.StarIcon = ImageSource.FromFile("drawable/ActionUser.png");
                ViewModelSource.Add(model);
            }
            return ViewModelSource;
        }
    }
}
