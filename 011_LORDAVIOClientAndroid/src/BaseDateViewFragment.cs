/*
 * Drives a set of scrolling wheel pickers for year, month, day, weekday, hour and minute, seeded
 * from DateField and kept as zero-based positions that subclasses turn back into a date.
 * OnCreateView inflates the layout and calls InitView, which wires the wheel handlers, fills the
 * fixed lists and positions from DateField, then builds the day list. Picking a year or month
 * rebuilds the day list for that month and re-derives the weekday, while picking a day re-derives
 * only the weekday. yearEnable and timepickerEnable must be set before InitView runs, since they
 * decide which lists are filled and which wheels show.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Android.Views;
using Int32 = System.Int32;

namespace LORDAVIO.Client.Android
{
    public abstract class BaseDateViewFragment : BaseFragment
    {

        /// <summary>
        /// Backing lists for the wheels; they are created as Java ArrayList so the casts passed to
        /// setArrayList succeed.
        /// </summary>
        protected Java.Util.IList yearList = new Java.Util.ArrayList();
        protected Java.Util.IList monthList = new Java.Util.ArrayList();
        protected Java.Util.IList dayList = new Java.Util.ArrayList();
        protected Java.Util.IList weekList = new Java.Util.ArrayList();
        protected Java.Util.IList hourList = new Java.Util.ArrayList();
        protected Java.Util.IList minuteList = new Java.Util.ArrayList();

        protected LoopView yearLoopView;
        protected LoopView monthLoopView;
        protected LoopView dayLoopView;
        protected LoopView weekLoopView;
        protected LoopView hourLoopView;
        protected LoopView minuteLoopView;

        protected View commonTitleBar;
        protected View contentView;
        /// <summary>
        /// Zero-based indexes into the matching lists: yearPos counts from YEAR_START, monthPos and
        /// dayPos are one less than the calendar month and day, and weekPos follows DayOfWeek with
        /// Sunday at 0.
        /// </summary>
        protected int yearPos;
        protected int monthPos;
        protected int dayPos;
        protected int weekPos;
        protected int hourPos;
        protected int minutePos;
        protected int viewTextSize;
        /// <summary>
        /// Inclusive year range of the year wheel, 200 entries; yearPos + YEAR_START gives the
        /// calendar year.
        /// </summary>
        protected const int YEAR_START = 1900;
        protected const int YEAR_END = 2099;
        protected bool yearEnable;
        protected bool timepickerEnable;

        public virtual DateTime DateField { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            contentView = inflater.Inflate(Resource.Layout.doc_form_screen7, container, false);
            commonTitleBar = contentView.FindViewById(Resource.Id.bottom_sheet_title_bar);
            InitCommonTitle(commonTitleBar);
            InitView();
            return contentView;
        }

        protected virtual void InitView()
        {
            yearLoopView = contentView.FindViewById(Resource.Id.year_listview) as LoopView;
            monthLoopView = contentView.FindViewById(Resource.Id.month_listview) as LoopView;
            dayLoopView = contentView.FindViewById(Resource.Id.day_listview) as LoopView;
            weekLoopView = contentView.FindViewById(Resource.Id.week_listview) as LoopView;
            hourLoopView = contentView.FindViewById(Resource.Id.hour_listview) as LoopView;
            minuteLoopView = contentView.FindViewById(Resource.Id.minute_listview) as LoopView;
            viewTextSize = 15;
            yearLoopView.setTextSize(viewTextSize);
            monthLoopView.setTextSize(viewTextSize);
            dayLoopView.setTextSize(viewTextSize);
            weekLoopView.setTextSize(viewTextSize);
            hourLoopView.setTextSize(viewTextSize);
            minuteLoopView.setTextSize(viewTextSize);
            // Year and month change how many days the month has, so the day list is rebuilt before
            // the weekday is recomputed from the possibly clamped day.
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
            // The number of days does not depend on the chosen day, so only the weekday needs
            // recomputing.
            dayLoopView.LoopEventHandler += (s, e) =>
            {
                dayPos = e;
                InitWeekPickerView();
            };
            weekLoopView.LoopEventHandler += (s, e) =>
            {
                weekPos = e;
            };
            hourLoopView.LoopEventHandler += (s, e) =>
            {
                hourPos = e;
            };
            minuteLoopView.LoopEventHandler += (s, e) =>
            {
                minutePos = e;
            };
            // Positions are read from DateField first, because InitDayPickerView needs yearPos,
            // monthPos and dayPos already set.
            InitPickerViews();
            InitDayPickerView();

            yearLoopView.Visibility = yearEnable ? ViewStates.Visible : ViewStates.Gone;
            hourLoopView.Visibility = timepickerEnable ? ViewStates.Visible : ViewStates.Gone;
            // The minute wheel shows or hides together with the hour wheel.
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

            for (int i = 0; i < 24; i++)
            {
                hourList.Add(Format2LenStr(i));
            }
            for (int i = 0; i < 60; i++)
            {
                minuteList.Add(Format2LenStr(i));
            }
            weekList.Add("Sun");
            weekList.Add("Mon");
            weekList.Add("Tue");
            weekList.Add("Wed");
            weekList.Add("Thu");
            weekList.Add("Fri");
            weekList.Add("Sat");

            // yearPos is set even when the year wheel is hidden, so the day count and the final
            // date still use DateField's year.
            yearPos = DateField.Year - YEAR_START;
            if (yearEnable)
            {
                yearLoopView.setArrayList(yearList as Java.Util.ArrayList);
                yearLoopView.setInitPosition(yearPos);
            }
            monthPos = DateField.Month - 1;
            monthLoopView.setArrayList(monthList as Java.Util.ArrayList);
            monthLoopView.setInitPosition(monthPos);
            // The weekday wheel cannot be scrolled; its value is always derived from the chosen
            // date.
            weekPos = (int) DateField.DayOfWeek;
            weekLoopView.setArrayList(weekList as Java.Util.ArrayList);
            weekLoopView.setInitPosition(weekPos);
            weekLoopView.EnableScroll = false;
            hourPos = DateField.Hour;
            hourLoopView.setArrayList(hourList as Java.Util.ArrayList);
            hourLoopView.setInitPosition(hourPos);
            minutePos = DateField.Minute;
            minuteLoopView.setArrayList(minuteList as Java.Util.ArrayList);
            minuteLoopView.setInitPosition(minutePos);
            // dayPos is only stored here; the day wheel itself is filled by InitDayPickerView.
            dayPos = DateField.Day - 1;
        }

        protected virtual void InitDayPickerView()
        {
            // A fresh list replaces the old one so a shorter month does not keep extra days.
            dayList = new Java.Util.ArrayList();

            // For yearPos 124 and monthPos 1 this asks for February 2024 and gets 29, giving
            // entries 01 to 29; if day 31 was selected (dayPos 30), the clamp below moves dayPos
            // to 28, so the wheel shows 29.
            int maxDaysInMonth = DateTime.DaysInMonth(yearPos + YEAR_START, monthPos + 1);
            // Adjust day accordingly
            for (int i = 0; i < maxDaysInMonth; i++)
            {
                dayList.Add(Format2LenStr(i + 1));
            }
            //Select max day of month if current is invalid
            if (maxDaysInMonth - 1 < dayPos)
                dayPos = maxDaysInMonth - 1;

            // totalScrollY is zeroed so an offset left from the previous list is not carried into
            // the new one.
            dayLoopView.totalScrollY = 0;
            dayLoopView.setArrayList(dayList as Java.Util.ArrayList);
            dayLoopView.setInitPosition(dayPos);
        }

        /// <summary>
        /// Pads single digits with a leading zero: 7 gives "07", while 12 stays "12".
        /// </summary>
        protected virtual String Format2LenStr(Int32 num)
        {
            return (num < 10) ? "0" + num : num.ToString();

        }

        protected virtual void InitWeekPickerView()
        {
            // Builds the date from the positions only to read its weekday; for example yearPos
            // 124, monthPos 0, dayPos 0 is 1 January 2024, a Monday, so weekPos becomes 1. When
            // year or month changed, InitDayPickerView runs first and clamps dayPos so this date
            // is valid.
            DateTime dateCur = new DateTime(yearPos + YEAR_START, monthPos + 1, dayPos + 1);
            weekPos = (int) dateCur.DayOfWeek;
            // Invalidate asks the wheel to redraw at the new position.
            weekLoopView.setInitPosition(weekPos);
            weekLoopView.Invalidate();
        }
    }
}
