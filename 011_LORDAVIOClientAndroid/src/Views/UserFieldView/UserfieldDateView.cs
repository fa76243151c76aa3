/*
 * Shows a modal picker of scrolling wheels for year, month, day, weekday, hour and minute. The
 * wheels are seeded from the field's stored text, and the picked moment is written back to the
 * calling fragment. The constructor parses the value, then InitView wires the wheels, fills their
 * lists and sets their start positions. Each wheel handler stores its index in a matching *Pos
 * field. Year and month changes rebuild the day list for the new month length and then recompute
 * the weekday, and day changes recompute the weekday. SaveUserField turns the six positions back
 * into a DateTime.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Util;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    class UserfieldDateView : UserfieldBaseView
    {
        protected LoopView yearLoopView;
        protected LoopView monthLoopView;
        protected LoopView dayLoopView;
        protected LoopView weekLoopView;
        protected LoopView hourLoopView;
        protected LoopView minuteLoopView;
        /// <summary>
        /// Zero-based indexes into the lists below. The year index is offset by YEAR_START, month
        /// and day are one less than the calendar value, hour and minute equal their values, and
        /// the weekday index follows System.DayOfWeek (Sunday is 0).
        /// </summary>
        protected int yearPos = 0;
        protected int monthPos = 0;
        protected int dayPos = 0;
        protected int weekPos = 0;
        protected int hourPos = 0;
        protected int minutePos = 0;
        protected int viewTextSize;

        /// <summary>
        /// Display strings for each wheel, cast to ArrayList when handed to a LoopView; dayList is
        /// replaced each time the month length can change.
        /// </summary>
        protected IList yearList = new ArrayList();
        protected IList monthList = new ArrayList();
        protected IList dayList = new ArrayList();
        protected IList weekList = new ArrayList();
        protected IList hourList = new ArrayList();
        protected IList minuteList = new ArrayList();

        /// <summary>
        /// Inclusive bounds of the year wheel, giving 200 entries: index 0 is 1900 and index 199 is
        /// 2099.
        /// </summary>
        protected const int YEAR_START = 1900;
        protected const int YEAR_END = 2099;

        public DateTime DateField;
        /// <summary>
        /// When false, the year wheel is hidden and its list is not filled; timepickerEnable hides
        /// the hour and minute wheels the same way. Both are read in InitView and InitPickerViews.
        /// </summary>
        protected bool yearEnable = true;
        protected bool timepickerEnable = true;

        public UserfieldDateView(Context context, BaseFragment fragment, LORDAVIO.Client.Connector.CXApi.UserfieldValue ufValue, bool includeSaveBtn = true) : base(context, fragment, ufValue, includeSaveBtn)
        {
            ContentListView.Visibility = ViewStates.Gone;
            // The editor takes half the screen height, e.g. 960 pixels on a 1920-pixel display,
            // with the option list hidden and the date picker layout shown instead.
            ContentView.LayoutParameters.Height = (int)(SourceFragment.Activity.Resources.DisplayMetrics.HeightPixels * 0.5);
            var datePickerLayout = ContentView.FindViewById<LinearLayout>(Resource.Id.datePickerLayout);
            datePickerLayout.Visibility = ViewStates.Visible;

            // Parsed with en-US rules, so "03/04/2021" reads as March 4. If a non-empty value
            // fails to parse, TryParse leaves DateField at DateTime.MinValue (year 1), which
            // InitPickerViews clamps to 1900.
            DateTime.TryParse(UserfieldValue.Value, new CultureInfo("en-US"), DateTimeStyles.None, out DateField);

            // An empty value starts the wheels at the current local time.
            if (string.IsNullOrEmpty(UserfieldValue.Value))
            {
                DateField = DateTime.Now;
            }

            // Runs after DateField is settled, because InitPickerViews derives every start
            // position from it.
            InitView();
        }

        protected virtual void InitView()
        {
            yearLoopView = (LoopView)ContentView.FindViewById(Resource.Id.picker_year_LoopView);
            monthLoopView = (LoopView)ContentView.FindViewById(Resource.Id.picker_month_LoopView);
            dayLoopView = (LoopView)ContentView.FindViewById(Resource.Id.picker_day_LoopView);
            weekLoopView = (LoopView)ContentView.FindViewById(Resource.Id.picker_week_LoopView);
            hourLoopView = (LoopView)ContentView.FindViewById(Resource.Id.picker_hour_LoopView);
            minuteLoopView = (LoopView)ContentView.FindViewById(Resource.Id.picker_minute_LoopView);

            viewTextSize = 15;
            yearLoopView.setTextSize(viewTextSize);
            monthLoopView.setTextSize(viewTextSize);
            dayLoopView.setTextSize(viewTextSize);
            weekLoopView.setTextSize(viewTextSize);
            hourLoopView.setTextSize(viewTextSize);
            minuteLoopView.setTextSize(viewTextSize);

            // The day list must be rebuilt before the weekday is recomputed. InitDayPickerView
            // clamps dayPos to the new month length; without that, InitWeekPickerView could build
            // a date such as 31 February and throw.
            yearLoopView.LoopEventHandler += (s, e) =>
            {
                yearPos = e;

                InitDayPickerView();
                InitWeekPickerView();
            };
            monthLoopView.LoopEventHandler += (s, e) =>
            {
                monthPos = e;

                InitDayPickerView();
                InitWeekPickerView();
            };
            dayLoopView.LoopEventHandler += (s, e) =>
            {
                dayPos = e;

                InitWeekPickerView();
            };
            // The weekday wheel has scrolling turned off, so its handler only mirrors the index;
            // hour and minute have no dependants.
            weekLoopView.LoopEventHandler += (s, e) => { weekPos = e; };
            hourLoopView.LoopEventHandler += (s, e) => { hourPos = e; };
            minuteLoopView.LoopEventHandler += (s, e) => { minutePos = e; };

            // InitPickerViews sets yearPos, monthPos and dayPos, which InitDayPickerView needs to
            // size and place the day wheel.
            InitPickerViews();
            InitDayPickerView();

            yearLoopView.Visibility = yearEnable ? ViewStates.Visible : ViewStates.Gone;
            hourLoopView.Visibility = timepickerEnable ? ViewStates.Visible : ViewStates.Gone;
            // The minute wheel copies the hour wheel's visibility, so both follow
            // timepickerEnable.
            minuteLoopView.Visibility = hourLoopView.Visibility;
        }

        private void InitPickerViews()
        {
            if (yearEnable)
            {
                for (int i = YEAR_START; i <= YEAR_END; i++)
                {
                    yearList.Add(i.ToString());
                }
            }

            monthList.Add("Jan");
            monthList.Add("Feb");
            monthList.Add("Mar");
            monthList.Add("Apr");
            monthList.Add("May");
            monthList.Add("Jun");
            monthList.Add("Jul");
            monthList.Add("Aug");
            monthList.Add("Sep");
            monthList.Add("Oct");
            monthList.Add("Nov");
            monthList.Add("Dec");

            // Two-digit labels via Format2LenStr, "00" to "23" and "00" to "59", so each index
            // equals the hour or minute.
            for (int i = 0; i < 24; i++)
            {
                hourList.Add(Format2LenStr(i));
            }
            for (int i = 0; i < 60; i++)
            {
                minuteList.Add(Format2LenStr(i));
            }

            // The order matches System.DayOfWeek numbering, so casting DayOfWeek to int gives the
            // list index directly.
            weekList.Add("Sun");
            weekList.Add("Mon");
            weekList.Add("Tue");
            weekList.Add("Wed");
            weekList.Add("Thu");
            weekList.Add("Fri");
            weekList.Add("Sat");

            // set initial display
            yearPos = Math.Min(Math.Max(DateField.Year - YEAR_START, 0), YEAR_END - YEAR_START);
            // yearPos is clamped into the list even when the year wheel is hidden, because the
            // day, weekday and save steps still add YEAR_START to it. Year 2150 gives min(250,
            // 199) = 199, i.e. 2099, and 1850 gives max(-50, 0) = 0, i.e. 1900.
            if (yearEnable)
            {
                yearLoopView.setArrayList((ArrayList)yearList);
                yearLoopView.setInitPosition(yearPos);
            }

            monthPos = DateField.Month - 1;
            monthLoopView.setArrayList((ArrayList)monthList);
            monthLoopView.setInitPosition(monthPos);

            weekPos = (int)DateField.DayOfWeek;
            weekLoopView.setArrayList((ArrayList)weekList);
            weekLoopView.setInitPosition(weekPos);
            // The weekday follows from the chosen date, so the user cannot scroll it.
            weekLoopView.EnableScroll = false;

            hourPos = DateField.Hour;
            hourLoopView.setArrayList((ArrayList)hourList);
            hourLoopView.setInitPosition(hourPos);

            minutePos = DateField.Minute;
            minuteLoopView.setArrayList((ArrayList)minuteList);
            minuteLoopView.setInitPosition(minutePos);

            // Only the index is set here; the day list depends on the month length and is built in
            // InitDayPickerView.
            dayPos = DateField.Day - 1;
        }

        /// <summary>
        /// Rebuilds the day labels for the selected year and month and clamps dayPos into range.
        /// Example: moving from 31 March 2023 (dayPos 30) to February gives DaysInMonth(2023, 2) =
        /// 28, so dayPos becomes 27, the 28th.
        /// </summary>
        protected virtual void InitDayPickerView()
        {
            dayList = new ArrayList();
            int dayMount = DateTime.DaysInMonth(yearPos + YEAR_START, monthPos + 1);
            for (int i = 0; i < dayMount; i++)
            {
                dayList.Add(Format2LenStr(i + 1));
            }
            if ((dayMount - 1) < dayPos)
            {
                dayPos = dayMount - 1;
            }

            // The scroll offset is cleared before the list is swapped, so setInitPosition places
            // the wheel within the new list.
            dayLoopView.totalScrollY = 0;
            dayLoopView.setArrayList((ArrayList)dayList);
            dayLoopView.setInitPosition(dayPos);
        }

        /// <summary>
        /// Pads 0 to 9 with a leading zero: 7 becomes "07", while 12 stays "12".
        /// </summary>
        protected virtual string Format2LenStr(int num)
        {
            return (num < 10) ? ("0" + num.ToString()) : (num.ToString());
        }

        /// <summary>
        /// Callers must keep dayPos valid for the month first. Example: yearPos 124, monthPos 0,
        /// dayPos 0 is 1 January 2024, a Monday, so weekPos becomes 1.
        /// </summary>
        protected virtual void InitWeekPickerView()
        {
            DateTime thedate = new DateTime(yearPos + YEAR_START, monthPos + 1, dayPos + 1);
            weekPos = (int)thedate.DayOfWeek;
            weekLoopView.setInitPosition(weekPos);
            weekLoopView.Invalidate();
        }

        public override string GetValueForTitle()
        {
            return UserfieldValue.PrjDocSettingUserField.UserField.Description.ToUpper();
        }

        /// <summary>
        /// Seconds and milliseconds come from the old DateField, since the wheels have no such
        /// parts. Positions 123, 5, 9, 14, 30 give 10 June 2023 14:30.
        /// </summary>
        public override void SaveUserField()
        {
            DateField = new DateTime(yearPos + YEAR_START, monthPos + 1, dayPos + 1, hourPos, minutePos, DateField.Second, DateField.Millisecond);

            // The date goes to whichever of these fragment types the source is; for any other type
            // nothing is written, yet the dialog still closes.
            if (SourceFragment is DocFormTabFragment)
            {
                DocFormTabFragment docFormTabFragment = SourceFragment as DocFormTabFragment;
                docFormTabFragment.MyUserFieldDate = DateField;
            }
            if (SourceFragment is DocumentListFilterViewFragment)
            {
                DocumentListFilterViewFragment documentListFilterViewFragment = SourceFragment as DocumentListFilterViewFragment;
                documentListFilterViewFragment.MyUserFieldDate = DateField;
            }
            if (SourceFragment is PublicationSpaceSearchFragment)
            {
                PublicationSpaceSearchFragment publicationSpaceSearchFragment = SourceFragment as PublicationSpaceSearchFragment;
                publicationSpaceSearchFragment.MyUserFieldDate = DateField;
            }
            DocControlListFragment docControlListFragment = SourceFragment as DocControlListFragment;
            if (docControlListFragment != null)
            {
                docControlListFragment.MyUserFieldDate = DateField;
            }
            DocGridTabFragment docTabFragment = SourceFragment as DocGridTabFragment;
            if (docTabFragment != null)
            {
                docTabFragment.MyUserFieldDate = DateField;
            }
            Dismiss();
        }
    }
}
