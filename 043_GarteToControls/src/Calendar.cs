/*
 * Shows a calendar control that lists years, months or days and lets the user move between these
 * levels and step through pages. The Mode, Date and FirstDayOfWeek dependency properties drive it:
 * their change callbacks call UpdateView, which renders through ForciblyUpdateView. That method
 * fills one list, sets the header text, the visual state and both semantic zooms. Each user
 * handler first calls SuppressUpdateView so the property changes it makes don't each redraw, then
 * calls ForciblyUpdateView once, which clears the flag. Nothing renders until OnApplyTemplate has
 * found the header text block.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

using GarteTo.Controls.Licensing;

using GarteTo.WinRT.Framework.Licensing;

using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Input;

namespace GarteTo.Controls
{
	[TemplatePart(Name = NextButtonName, Type = typeof(Button))]
	[TemplatePart(Name = DayOfWeekListViewName, Type = typeof(ListView))]
	[TemplatePart(Name = HightSemanticZoomName, Type = typeof(SemanticZoom))]
	[TemplatePart(Name = LowSemanticZoomName, Type = typeof(SemanticZoom))]
	[TemplateVisualState(GroupName = GroupMode, Name = StateYear)]
	[TemplateVisualState(GroupName = GroupMode, Name = StateMonth)]
	[TemplateVisualState(GroupName = GroupMode, Name = StateDay)]
	[TemplatePart(Name = LayoutRootName, Type = typeof(Grid))]
	[TemplatePart(Name = PrevButtonName, Type = typeof(Button))]
	[LicenseOption("Win8UIControls")]
	[TemplatePart(Name = HeaderBlockName, Type = typeof(TextBlock))]
	[TemplatePart(Name = HeaderBorderName, Type = typeof(Border))]
	[TemplatePart(Name = DayListViewName, Type = typeof(ListView))]
	[TemplatePart(Name = MonthListViewName, Type = typeof(ListView))]
	[TemplatePart(Name = YearListViewName, Type = typeof(ListView))]
	public class Calendar : Control
	{
		#region static fields

		/// <summary>
		/// The metadata default is Year, but the constructor switches new instances to Day.
		/// </summary>
		public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
			"Mode",
			typeof (CalendarMode),
			typeof (Calendar),
			new PropertyMetadata(CalendarMode.Year, OnModePropertyChanged));

		/// <summary>
		/// The default DateTime is replaced with today's date in the constructor.
		/// </summary>
		public static readonly DependencyProperty DateProperty = DependencyProperty.Register(
			"Date",
			typeof (DateTime),
			typeof (Calendar),
			new PropertyMetadata(default(DateTime), OnDatePropertyChanged));

		/// <summary>
		/// A change rebuilds both the weekday header row and the view.
		/// </summary>
		public static readonly DependencyProperty FirstDayOfWeekProperty = DependencyProperty.Register(
			"FirstDayOfWeek",
			typeof(DayOfWeek),
			typeof(Calendar),
			new PropertyMetadata(DayOfWeek.Sunday, OnFirstDayOfWeekPropertyChanged));

		/// <summary>
		/// Lock object passed with the static licenseInfo to the license check, so all instances
		/// share it.
		/// </summary>
		private static object licenseSyncObject = new object();

		#endregion

		#region constants

		//batch sizes
		private const int YearBatchSize = 20;
		/// <summary>
		/// One item per month of the year.
		/// </summary>
		private const int MonthBatchSize = 12;
		/// <summary>
		/// Six weeks of seven days: a month needs at most 6 leading days plus 31, which is 37, so
		/// 42 always covers it.
		/// </summary>
		private const int DayBatchSize = 42;

		//state names
		private const string GroupMode = "ModeStates";

		/// <summary>
		/// States in the ModeStates group; ForciblyUpdateView moves to the one matching Mode.
		/// </summary>
		private const string StateYear = "Year";
		private const string StateMonth = "Month";
		private const string StateDay = "Day";

		private const string LayoutRootName = "LayoutRoot";
		private const string PrevButtonName = "PrevButton";
		private const string NextButtonName = "NextButton";
		private const string HeaderBlockName = "HeaderBlock";
		private const string HeaderBorderName = "HeaderBorder";
		private const string DayListViewName = "DayListView";
		private const string MonthListViewName = "MonthListView";
		private const string YearListViewName = "YearListView";
		private const string DayOfWeekListViewName = "DayOfWeekListView";
		private const string LowSemanticZoomName = "LowSemanticZoom";
		private const string HightSemanticZoomName = "HighSemanticZoom";

		#endregion

		#region license

		/// <summary>
		/// Filled by the license check in the constructor; OnApplyTemplate reads IsTrial from it.
		/// </summary>
		private static GarteToLicenseInfo licenseInfo; 

		#endregion

		#region ctor

		public Calendar()
		{
			DefaultStyleKey = typeof(Calendar);

			TrialHelper.ValidateLicense(typeof(Calendar), licenseSyncObject, ref licenseInfo);

			// Keeps the Date and Mode assignments below from rendering. The flag stays set until
			// OnApplyTemplate's ForciblyUpdateView clears it.
			SuppressUpdateView();

			Date = DateTime.Now.Date;
			// The default is Year, so this raises ModeChanged during construction.
			Mode = CalendarMode.Day;
		}

		#endregion

		#region fields

		//template parts
		private Grid layoutRoot;

		private Button prevButton;
		private Button nextButton;
		private TextBlock headerBlock;
		private Border headerBorder;
		private ListView dayListView;
		private ListView monthListView;
		private ListView yearListView;
		private ListView dayOfWeekListView;
		private SemanticZoom lowSemanticZoom;
		private SemanticZoom highSemanticZoom;

		/// <summary>
		/// Set while UpdateSemanticZooms changes zoom state from code, so the ViewChangeStarted
		/// handlers ignore those changes.
		/// </summary>
		private bool suppressSemanticZoomFlag;

		/// <summary>
		/// Reentrancy guard, because ForciblyUpdateView sets properties whose callbacks lead back
		/// into it.
		/// </summary>
		private bool isForciblyRunning;

		/// <summary>
		/// Cleared while UpdateListView swaps items and SelectedItem, so those selection changes
		/// don't write back to Date.
		/// </summary>
		private bool isOnListViewSelectionChangedActive = true;

		/// <summary>
		/// Set from a handler's SuppressUpdateView until the next completed ForciblyUpdateView;
		/// UpdateView does nothing while it is set.
		/// </summary>
		private bool isUpdateViewSuppressed; 

		#endregion

		#region OnApplyTemplate

		/// <summary>
		/// Every part is looked up with "as", so a missing or wrongly typed part becomes null and
		/// its hook-up is skipped.
		/// </summary>
		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			layoutRoot = GetTemplateChild(LayoutRootName) as Grid;
			prevButton = GetTemplateChild(PrevButtonName) as Button;
			nextButton = GetTemplateChild(NextButtonName) as Button;
			headerBlock = GetTemplateChild(HeaderBlockName) as TextBlock;
			headerBorder = GetTemplateChild(HeaderBorderName) as Border;
			dayListView = GetTemplateChild(DayListViewName) as ListView;
			monthListView = GetTemplateChild(MonthListViewName) as ListView;
			yearListView = GetTemplateChild(YearListViewName) as ListView;
			dayOfWeekListView = GetTemplateChild(DayOfWeekListViewName) as ListView;
			lowSemanticZoom = GetTemplateChild(LowSemanticZoomName) as SemanticZoom;
			highSemanticZoom = GetTemplateChild(HightSemanticZoomName) as SemanticZoom;

			if (prevButton != null)
			{
				prevButton.Click += OnPrevButtonClick;
			}
			if (nextButton != null)
			{
				nextButton.Click += OnNextButtonOnClick;
			}
			if (headerBorder != null)
			{
				headerBorder.PointerPressed += OnHeaderBorderPoinerPressed;
			}

			if (dayListView != null)
			{
				InitializeListView(dayListView);
			}
			if (monthListView != null)
			{
				InitializeListView(monthListView);
			}
			if (yearListView != null)
			{
				InitializeListView(yearListView);
			}

			if (lowSemanticZoom != null)
			{
				lowSemanticZoom.ViewChangeStarted += OnLowSemanticZoomViewChangeStarted;
			}
			if (highSemanticZoom != null)
			{
				highSemanticZoom.ViewChangeStarted += OnHighSemanticZoomViewChangeStarted;
			}

			// Builds the weekday row before the first render; the earlier calls found no list.
			UpdateDayOfWeekListView();

			// First real render; it also ends the suppression begun in the constructor.
			ForciblyUpdateView();

			if (licenseInfo.IsTrial)
			{
				TrialHelper.SetTrialMode(this, layoutRoot);
			}
		}

		/// <summary>
		/// Item clicks drill down one level; selection changes only move Date.
		/// </summary>
		private void InitializeListView(ListView listView)
		{
			listView.IsItemClickEnabled = true;
			listView.ItemClick += OnListViewItemClick;
			listView.SelectionChanged += OnListViewSelectionChanged;
		}

		#endregion

		#region [event] Mode

		//mode dependency property
		public CalendarMode Mode
		{
			get { return (CalendarMode) GetValue(ModeProperty); }
			set { SetValue(ModeProperty, value); }
		}
		private static void OnModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((Calendar) d).OnModeChanged(new PropertyChangedEventArgs<CalendarMode>(e.OldValue, e.NewValue));
		}

		//mode event
		public event EventHandler<PropertyChangedEventArgs<CalendarMode>> ModeChanged;
		/// <summary>
		/// Subscribers are notified before the view is redrawn, and the redraw happens only when
		/// the value really differs.
		/// </summary>
		private void OnModeChanged(PropertyChangedEventArgs<CalendarMode> e)
		{
			EventHandler<PropertyChangedEventArgs<CalendarMode>> ev = ModeChanged;
			if (ev != null)
			{
				ev(this, e);
			}

			if (e.OldValue != e.NewValue)
			{
				UpdateView();
			}
		} 
		#endregion

		#region [event] Date

		//date dependency property
		public DateTime Date
		{
			get { return (DateTime) GetValue(DateProperty); }
			set { SetValue(DateProperty, value); }
		}
		private static void OnDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((Calendar) d).OnDateChanged(new PropertyChangedEventArgs<DateTime>(e.OldValue, e.NewValue));
		}

		//date event
		public event EventHandler<PropertyChangedEventArgs<DateTime>> DateChanged;
		/// <summary>
		/// Same order as OnModeChanged: raise DateChanged first, then redraw only if the date
		/// differs.
		/// </summary>
		public void OnDateChanged(PropertyChangedEventArgs<DateTime> e)
		{
			EventHandler<PropertyChangedEventArgs<DateTime>> ev = DateChanged;
			if (ev != null)
			{
				ev(this, e);
			}

			if (e.OldValue != e.NewValue)
			{
				UpdateView();
			}
		}

		#endregion

		#region FirstDayOfWeek

		//firstDayOfWeek dependency property
		public DayOfWeek FirstDayOfWeek
		{
			get { return (DayOfWeek) GetValue(FirstDayOfWeekProperty); }
			set { SetValue(FirstDayOfWeekProperty, value); }
		}
		private static void OnFirstDayOfWeekPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (e.OldValue != e.NewValue)
			{
				((Calendar)d).UpdateDayOfWeekListView();
				((Calendar)d).UpdateView();
			}
		}
		#endregion

		#region UI handlers

		/// <summary>
		/// The low zoom separates Year from Month. A change starting in its zoomed-in view sets
		/// Month; otherwise it sets Year.
		/// </summary>
		private void OnLowSemanticZoomViewChangeStarted(object sender, SemanticZoomViewChangedEventArgs e)
		{
			if (suppressSemanticZoomFlag)
			{
				return;
			}

			SuppressUpdateView();

			Mode = e.IsSourceZoomedInView ? CalendarMode.Month : CalendarMode.Year;

			ForciblyUpdateView();
		}
		/// <summary>
		/// The high zoom separates Month from Day. Starting from the zoomed-out view, the source
		/// item's date becomes Date before Mode is set.
		/// </summary>
		private void OnHighSemanticZoomViewChangeStarted(object sender, SemanticZoomViewChangedEventArgs e)
		{
			if (suppressSemanticZoomFlag)
			{
				return;
			}

			SuppressUpdateView();

			if (!e.IsSourceZoomedInView)
			{
				Date = ((CalendarItem)e.SourceItem.Item).Date;
			}

			Mode = e.IsSourceZoomedInView ? CalendarMode.Day : CalendarMode.Month;

			ForciblyUpdateView();
		}

		/// <summary>
		/// Starts the animation, then moves one page back and renders once.
		/// </summary>
		private void OnPrevButtonClick(object sender, RoutedEventArgs e)
		{
			DoAnimation();

			SuppressUpdateView();

			Step(-1);

			ForciblyUpdateView();
		}
		private void OnNextButtonOnClick(object sender, RoutedEventArgs e)
		{
			DoAnimation();

			SuppressUpdateView();

			Step(1);

			ForciblyUpdateView();
		}

		/// <summary>
		/// Goes up one level; in Year mode it only re-renders.
		/// </summary>
		private void OnHeaderBorderPoinerPressed(object sender, PointerRoutedEventArgs pointerRoutedEventArgs)
		{
			SuppressUpdateView();

			ModeUp();

			ForciblyUpdateView();
		}

		/// <summary>
		/// Adopts the clicked item's date and goes down one level; in Day mode only the date
		/// changes.
		/// </summary>
		private void OnListViewItemClick(object sender, ItemClickEventArgs e)
		{
			SuppressUpdateView();

			Date = ((CalendarItem)e.ClickedItem).Date;

			ModeDown();

			ForciblyUpdateView();
		}
		/// <summary>
		/// Reacts only to a single added CalendarItem, and not while UpdateListView is changing
		/// selection.
		/// </summary>
		private void OnListViewSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.AddedItems != null && e.AddedItems.Count == 1 && 
				e.AddedItems[0] is CalendarItem &&
				isOnListViewSelectionChangedActive)
			{
				SuppressUpdateView();

				var date = ((CalendarItem) e.AddedItems[0]).Date;

				// Assigning only on a real difference avoids an extra DateChanged event.
				if (Date != date)
				{
					Date = date;
				}

				ForciblyUpdateView();
			}
		}

		#endregion

		#region update view

		private void ForciblyUpdateView()
		{
			// Guard against reentrant calls
			if (this.headerBlock == null || this.isForciblyRunning)
			{
				return;
			}

			this.isForciblyRunning = true;

			// Aligns to a 20-year block. For 2023: 2023 % 20 = 3, so the block is 2020 to 2039.
			var startYear = this.Date.Year - this.Date.Year%YearBatchSize;
			var stopYear = startYear + YearBatchSize - 1;
			// Walks back from the first of the month to FirstDayOfWeek, at most six days. For a
			// month starting on Wednesday with Sunday first, it moves back 3 days.
			var startDay = new DateTime(this.Date.Year, this.Date.Month, 1);
			while (startDay.DayOfWeek != this.FirstDayOfWeek)
			{
				startDay = startDay.AddDays(-1);
			}

			switch (this.Mode)
			{
				case CalendarMode.Year:
					VisualStateManager.GoToState(this, StateYear, true);
					// Twenty consecutive years from startYear, each keeping Date's month and day.
					this.UpdateListView(this.yearListView,
						this.CreateDateTimeList(YearBatchSize, new DateTime(startYear, this.Date.Month, this.Date.Day), 1, 0, 0));
					this.headerBlock.Text = string.Format("{0}-{1}", startYear, stopYear);
					this.UpdateSemanticZooms(false, false);
					this.dayOfWeekListView.Visibility = Visibility.Collapsed;
					break;
				case CalendarMode.Month:
					VisualStateManager.GoToState(this, StateMonth, true);
					this.UpdateListView(this.monthListView,
						this.CreateDateTimeList(MonthBatchSize, new DateTime(this.Date.Year, 1, this.Date.Day), 0, 1, 0));
					this.headerBlock.Text = this.Date.Year.ToString();
					this.UpdateSemanticZooms(false, true);
					this.dayOfWeekListView.Visibility = Visibility.Collapsed;
					break;
				case CalendarMode.Day:
					VisualStateManager.GoToState(this, StateDay, true);
					this.UpdateListView(this.dayListView,
						this.CreateDateTimeList(DayBatchSize, startDay, 0, 0, 1));
					// The month name comes from a new DateTimeFormatInfo, which holds
					// invariant-culture names rather than the current culture's.
					this.headerBlock.Text = string.Format("{0} {1}",
						new DateTimeFormatInfo().AbbreviatedMonthGenitiveNames[this.Date.Month - 1], this.Date.Year);
					// Low and high zooms are both zoomed in only in Day mode; Month zooms in only
					// the high one, and Year neither.
					this.UpdateSemanticZooms(true, true);
					this.dayOfWeekListView.Visibility = Visibility.Visible;
					break;
			}

			// Clearing the suppression flag here closes the window opened by the calling handler.
			this.isForciblyRunning = false;
			this.isUpdateViewSuppressed = false;
		}

		private void SuppressUpdateView()
		{
			isUpdateViewSuppressed = true;
		}
		private void UpdateView()
		{
			if (isUpdateViewSuppressed)
			{
				return;
			}

			ForciblyUpdateView();
		}

		/// <summary>
		/// Replaces ItemsSource when there is none or the count differs. Otherwise it overwrites
		/// only the items that compare unequal, so unchanged items stay in place.
		/// </summary>
		private void UpdateListView(ListView listView, ObservableCollection<CalendarItem> newItemsSource)
		{
			// Date is restored below if anything changed it while the list was being updated.
			var oldDate = Date;

			isOnListViewSelectionChangedActive = false;

			if (listView == null)
			{
				return;
			}

			var itemsSource = listView.ItemsSource as ObservableCollection<CalendarItem>;

			if (itemsSource == null || itemsSource.Count != newItemsSource.Count)
			{
				listView.SelectedItem = null;
				listView.ItemsSource = newItemsSource;
				// Selection is set to a new CalendarItem for Date, so matching relies on
				// CalendarItem equality.
				listView.SelectedItem = CreateCalendarItem(Date);
			}
			else
			{
				for (var i = 0; i < itemsSource.Count; i++)
				{
					if (!itemsSource[i].Equals(newItemsSource[i]))
					{
						itemsSource[i] = newItemsSource[i];
					}
				}
			}

			if (Date != oldDate)
			{
				Date = oldDate;
			}

			// Reselects Date whenever the current selection doesn't equal a fresh item for it.
			if (listView.SelectedItem == null || !listView.SelectedItem.Equals(CreateCalendarItem(Date)))
			{
				listView.SelectedItem = CreateCalendarItem(Date);
			}

			isOnListViewSelectionChangedActive = true;
		}
		/// <summary>
		/// Arguments are the wanted zoomed-in states; only differing values are written, with the
		/// zoom handlers muted meanwhile.
		/// </summary>
		private void UpdateSemanticZooms(bool low, bool high)
		{
			suppressSemanticZoomFlag = true;

			if (lowSemanticZoom != null && lowSemanticZoom.IsZoomedInViewActive != low)
			{
				lowSemanticZoom.IsZoomedInViewActive = low;
			}
			if (highSemanticZoom != null && highSemanticZoom.IsZoomedInViewActive != high)
			{
				highSemanticZoom.IsZoomedInViewActive = high;
			}

			suppressSemanticZoomFlag = false;
		}
		/// <summary>
		/// Advances a default DateTime at most six days to FirstDayOfWeek, then adds seven names in
		/// the current culture's "ddd" form.
		/// </summary>
		private void UpdateDayOfWeekListView()
		{
			if (dayOfWeekListView == null)
			{
				return;
			}

			var list = new List<string>();

			var dt = new DateTime();

			while (dt.DayOfWeek != FirstDayOfWeek)
			{
				dt = dt.AddDays(1);
			}

			for (var i = 0; i < 7; i++)
			{
				list.Add(dt.ToString("ddd"));
				dt = dt.AddDays(1);
			}

			dayOfWeekListView.ItemsSource = list;
		}

		/// <summary>
		/// Valid is true only for dates in Date's month, so in Day mode the leading and trailing
		/// days from neighbouring months are false.
		/// </summary>
		private CalendarItem CreateCalendarItem(DateTime date)
		{
			return new CalendarItem
			{
				Date = date,
				Valid = date.Month == Date.Month
			};
		}

		#endregion

		#region animation

		/// <summary>
		/// Month mode has no page animation.
		/// </summary>
		private void DoAnimation()
		{
			switch (Mode)
			{
				case CalendarMode.Day:
					DoAnimation(dayListView, 300);
					break;
				case CalendarMode.Month:
					break;
				case CalendarMode.Year:
					DoAnimation(yearListView, 200);
					break;
			}
		}

		/// <summary>
		/// Scales the list from 1 to 0 and back, taking twice the given time. The property path
		/// expects the list's RenderTransform to be a ScaleTransform.
		/// </summary>
		private void DoAnimation(ListView listView, int milliseconds)
		{
			var animX = new DoubleAnimation
			{
				Duration = new Duration(new TimeSpan(0, 0, 0, 0, milliseconds)),
				From = 1,
				To = 0,
				AutoReverse = true
			};
			var animY = new DoubleAnimation
			{
				Duration = new Duration(new TimeSpan(0, 0, 0, 0, milliseconds)),
				From = 1,
				To = 0,
				AutoReverse = true
			};

			Storyboard.SetTarget(animX, listView);
			Storyboard.SetTarget(animY, listView);

			Storyboard.SetTargetProperty(animX, "(UIElement.RenderTransform).(ScaleTransform.ScaleX)");
			Storyboard.SetTargetProperty(animY, "(UIElement.RenderTransform).(ScaleTransform.ScaleY)");

			var sb = new Storyboard();
			sb.Children.Add(animX);
			sb.Children.Add(animY);

			sb.Begin();
		}

		#endregion

		#region change modes and date

		/// <summary>
		/// Day goes to Month and Month goes to Year; Year has no level above.
		/// </summary>
		private void ModeUp()
		{
			switch (Mode)
			{
				case CalendarMode.Month:
					Mode = CalendarMode.Year;
					break;
				case CalendarMode.Day:
					Mode = CalendarMode.Month;
					break;
			}
		}
		/// <summary>
		/// Year goes to Month and Month goes to Day; Day has no level below.
		/// </summary>
		private void ModeDown()
		{
			switch (Mode)
			{
				case CalendarMode.Month:
					Mode = CalendarMode.Day;
					break;
				case CalendarMode.Year:
					Mode = CalendarMode.Month;
					break;
			}
		}
		/// <summary>
		/// A page is 20 years in Year mode, one year in Month mode and one month in Day mode.
		/// AddMonths clamps, so January 31 plus one month gives the last day of February.
		/// </summary>
		private void Step(int direction)
		{
			switch (Mode)
			{
				case CalendarMode.Year:
					Date = Date.AddYears(YearBatchSize*direction);
					break;
				case CalendarMode.Month:
					Date = Date.AddYears(direction);
					break;
				case CalendarMode.Day:
					Date = Date.AddMonths(direction);
					break;
			}
		}

		#endregion

		#region

		/// <summary>
		/// Item i is computed from start plus i spans, not by adding to the previous item, so
		/// clamping doesn't drift. Monthly from January 31 gives the end of February, then March
		/// 31, not March 28.
		/// </summary>
		private ObservableCollection<CalendarItem> CreateDateTimeList(
			int size, DateTime current, int spanYear, int spanMonth, int spanDay)
		{

			var list = new ObservableCollection<CalendarItem>();
			var start = current;

			for (var i = 0; i < size; i++)
			{
				list.Add(CreateCalendarItem(current));
				current = start.AddYears(spanYear*(i + 1));
				current = current.AddMonths(spanMonth*(i + 1));
				current = current.AddDays(spanDay*(i + 1));
			}

			return list;
		}

		#endregion
	}
}
