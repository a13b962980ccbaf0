using System;
using VelneNo.Scheduler.Common; 

namespace VelneNo.Scheduler.Common
{
    /// <summary>
    /// Implements the selection date class. 
    /// </summary>
    public class Selection : Notify, ISelection
    {
        #region Protected methods

        /// <summary>
        /// Selects the dates.
        /// </summary>
        /// <param name="proc">A method of selecting.</param>
        /// <returns><c>true</c> if the date selecting is valid; otherwise, <c>false</c>.</returns>
        protected virtual Boolean SelectDates(MoveProc proc)
        {
            // Runs one navigation step and keeps the old start as the anchor. The result is the
            // step's own return value, and the range is corrected whether it returned true or
            // false.
            Boolean result = true;
            BeginUpdate();
            try
            {
                // Captured before the step so the code below can tell whether the step moved
                // selectionStart.
                DateTime start = selectionStart;
                result = proc();
                // The old start is restored and the finish becomes the outermost of the old finish
                // and the moved start, on the side the finish already lay. For example, start Jan
                // 10 and finish Jan 12 with the step moving start to Jan 15 gives Jan 10..Jan 15.
                // Moving start to Jan 11 leaves Jan 10..Jan 12.
                if (start != selectionStart)
                    SelectDates(start, selectionFinish > start
                        ? DateTimeUtils.MaxDate(selectionFinish, selectionStart)
                        : DateTimeUtils.MinDate(selectionFinish, selectionStart));
            }
            finally
            {
                EndUpdate();
            }
            return result;
        }

        /// <summary>
        /// Called when the <see cref="SelectionStart"/> property is changed.
        /// </summary>
        protected virtual void OnSelectionStartChanged()
        {
            Update();
        }

        /// <summary>
        /// Called when the <see cref="SelectionFinish"/> property is changed.
        /// </summary>
        protected virtual void OnSelectionFinishChanged()
        {
            Update();
        }

        /// <summary>
        /// Called when the <see cref="HideSelection"/> property is changed.
        /// </summary>
        protected virtual void OnHideSelectionChanged()
        {
            // Invalidate sends nothing while the selection is empty, so toggling HideSelection on
            // an empty selection raises no notification.
            Invalidate();
        }

        /// <summary>
        /// Called when the selection style is changed.
        /// </summary>
        protected virtual void OnSelectionStyleChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// Called when the <see cref="SelectedDate"/> property is changed.
        /// </summary>
        protected virtual void OnSelectedDateChanged()
        {
            // The range and the selected date go through Update, while HideSelection and style
            // changes go through Invalidate.
            Update();
        }

        #endregion
        #region Private fields

        private Boolean hideSelection = Consts.DefaultHideSelection;
        /// <summary>
        /// DateTime.MinValue in either bound marks the selection as empty (see IsEmpty).
        /// </summary>
        private DateTime selectionStart = DateTime.MinValue;
        private DateTime selectionFinish = DateTime.MinValue;
        private DateTime selectedDate = DateTime.MinValue;

        #endregion
        #region ISelection methods

        /// <summary>
        /// Gets the selection range by reference arguments.
        /// </summary>
        /// <param name="start">A start selection date.</param>
        /// <param name="finish">A finish selection date.</param>
        public virtual void GetSelectionRange(ref DateTime start, ref DateTime finish)
        {
            // Bounds are stored in selection order, so the finish can be earlier than the start.
            // Here they are returned sorted: start Jan 10 and finish Jan 5 give Jan 5..Jan 10.
            // There is no IsEmpty check, so an empty selection yields MinValue as the start.
            start = DateTimeUtils.MinDate(selectionStart, selectionFinish);
            finish = DateTimeUtils.MaxDate(selectionStart, selectionFinish);
        }

        /// <summary>
        /// Sets the selection range side.
        /// </summary>
        /// <param name="start">A start range side.</param>
        /// <param name="finish">A finish range side.</param>
        public virtual void SetSelectionRange(DateTime start, DateTime finish)
        {
            // Writes the fields directly. No change callback runs and no BeginUpdate/EndUpdate
            // pair wraps it, unlike SelectDates.
            selectionStart = start;
            selectionFinish = finish;
        }

        /// <summary>
        /// Selects previous view page from the current view property.
        /// </summary>
        /// <returns><c>true</c> if the date is selected; otherwise, <c>false</c>.</returns>
        public virtual Boolean SelectPageUp()
        {
            // Every notifier that implements INavigation gets the move, even after one has already
            // succeeded. The result is true if any of them returned true. With no navigators,
            // nothing moves and false is returned.
            Boolean result = false;
            foreach (INotifier item in Notifiers)
            {
                INavigation n = item as INavigation;
                if (n != null)
                {
                    if (SelectDates(n.MovePageUp)) result = true;
                }
            };
            return result;
        }

        /// <summary>
        /// Selects next view page from the current view property.
        /// </summary>
        /// <returns><c>true</c> if the date is selected; otherwise, <c>false</c>.</returns>
        public virtual Boolean SelectPageDown()
        {
            // Same loop as SelectPageUp; the other Select* movers below must stay in step with it.
            Boolean result = false;
            foreach (INotifier item in Notifiers)
            {
                INavigation n = item as INavigation;
                if (n != null)
                {
                    if (SelectDates(n.MovePageDown)) result = true;
                }
            };
            return result;
        }

        /// <summary>
        /// Selects a left date from the current view property.
        /// </summary>
        /// <returns><c>true</c> if the date is selected; otherwise, <c>false</c>.</returns>
        public virtual Boolean SelectLeft()
        {
            Boolean result = false;
            foreach (INotifier item in Notifiers)
            {
                INavigation n = item as INavigation;
                if (n != null)
                {
                    if (SelectDates(n.MoveLeft)) result = true;
                }
            };
            return result;
        }

        /// <summary>
        /// Selects a right date from the current view property.
        /// </summary>
        /// <returns><c>true</c> if the date is selected; otherwise, <c>false</c>.</returns>
        public virtual Boolean SelectRight()
        {
            Boolean result = false;
            foreach (INotifier item in Notifiers)
            {
                INavigation n = item as INavigation;
                if (n != null)
                {
                    if (SelectDates(n.MoveRight)) result = true;
                }
            };
            return result;
        }

        /// <summary>
        /// Selects an up date from the current view property.
        /// </summary>
        /// <returns><c>true</c> if the date is selected; otherwise, <c>false</c>.</returns>
        public virtual Boolean SelectUp()
        {
            Boolean result = false;
            foreach (INotifier item in Notifiers)
            {
                INavigation n = item as INavigation;
                if (n != null)
                {
                    if (SelectDates(n.MoveUp)) result = true;
                }
            };
            return result;
        }

        /// <summary>
        /// Selects a down date from the current view property.
        /// </summary>
        /// <returns><c>true</c> if the date is selected; otherwise, <c>false</c>.</returns>
        public virtual Boolean SelectDown()
        {
            Boolean result = false;
            foreach (INotifier item in Notifiers)
            {
                INavigation n = item as INavigation;
                if (n != null)
                {
                    if (SelectDates(n.MoveDown)) result = true;
                }
            };
            return result;
        }

        /// <summary>
        /// Selects a home date from the current view property.
        /// </summary>
        /// <returns><c>true</c> if the date is selected; otherwise, <c>false</c>.</returns>
        public virtual Boolean SelectHome()
        {
            Boolean result = false;
            foreach (INotifier item in Notifiers)
            {
                INavigation n = item as INavigation;
                if (n != null)
                {
                    if (SelectDates(n.MoveHome)) result = true;
                }
            };
            return result;
        }

        /// <summary>
        /// Selects an end date from the current view property.
        /// </summary>
        /// <returns><c>true</c> if the date is selected; otherwise, <c>false</c>.</returns>
        public virtual Boolean SelectEnd()
        {
            Boolean result = false;
            foreach (INotifier item in Notifiers)
            {
                INavigation n = item as INavigation;
                if (n != null)
                {
                    if (SelectDates(n.MoveEnd)) result = true;
                }
            };
            return result;
        }

        /// <summary>
        /// Selects the dates range.
        /// </summary>
        /// <param name="start">A start range date.</param>
        /// <param name="finish">A finish range date.</param>
        public void SelectDates(DateTime start, DateTime finish)
        {
            // Sets both fields directly inside one update, bypassing the property setters and
            // their change callbacks. Bounds are stored as given, not sorted.
            BeginUpdate();
            try
            {
                selectionStart = start;
                selectionFinish = finish;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Unselects the current selection date.
        /// </summary>
        public virtual void Clear()
        {
            // MinValue in both bounds makes IsEmpty true.
            SelectDates(DateTime.MinValue, DateTime.MinValue);
        }

        /// <summary>
        /// Determines whether a date is selected.
        /// </summary>
        /// <param name="dateTime">The date to find.</param>
        /// <returns><c>true</c> if the specified date is selected; 
        /// otherwise, <c>false</c>.</returns>
        public virtual Boolean IsSelected(DateTime dateTime)
        {
            // Inclusive at both ends and independent of the stored order. With start Jan 10 and
            // finish Jan 5, the dates Jan 5, Jan 7 and Jan 10 all count as selected. An empty
            // selection matches nothing.
            return !IsEmpty && 
                DateTimeUtils.MinDate(selectionStart, selectionFinish) <= dateTime &&
                dateTime <= DateTimeUtils.MaxDate(selectionStart, selectionFinish);
        }

        /// <summary>
        /// Invalidates the selection.
        /// </summary>
        public virtual void Invalidate()
        {
            // Nothing is sent while empty, so a change that only affects appearance is not
            // broadcast for an empty selection.
            if (!IsEmpty) NotifyEvent(this, EventArgs.Empty);
        }

        #endregion
        #region INotifier methods

        /// <summary>
        /// Starts the notifier.
        /// </summary>
        public void Start()
        {
            /*no handlers*/
        }

        /// <summary>
        /// Finishes the notifier.
        /// </summary>
        public void Finish()
        {
            // Unlike Invalidate, this always notifies, even when the selection is empty.
            NotifyEvent(this, new NotifyEventArgs(NotifyReason.Invalidate));
        }

        #endregion
        #region ISelection methods

        /// <summary>
        /// Assigns the selection.
        /// </summary>
        /// <param name="source">An source selection object.</param>
        public virtual void Assign(ISelection source)
        {
            // Goes through the property setters, so each value that differs fires its own change
            // callback. All of them fall inside one update, and EndUpdate still runs if source is
            // null and the first read throws.
            BeginUpdate();
            try
            {
                SelectionStart = source.SelectionStart;
                SelectionFinish = source.SelectionFinish;
                SelectedDate = source.SelectedDate;
                HideSelection = source.HideSelection;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Clones the selection and returns a copy in a new object.
        /// </summary>
        /// <returns>An object that is a clone of the current selection object.</returns>
        public virtual ISelection Clone()
        {
            // Always a plain Selection. Only the four properties copied by Assign carry over, not
            // the notifier list.
            ISelection sel = new Selection();
            sel.Assign(this);
            return sel;
        }

        /// <summary>
        /// Resets the <see cref="HideSelection"/> property.
        /// </summary>
        public virtual void ResetHideSelection()
        {
            HideSelection = Consts.DefaultHideSelection;
        }

        /// <summary>
        /// Resets all of the selection properties.
        /// </summary>
        public virtual void Reset()
        {
            BeginUpdate();
            try
            {
                // Only HideSelection is reset; the range and the selected date keep their values.
                ResetHideSelection();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Determines whether the <see cref="HideSelection"/> property should be serialized.
        /// </summary>
        /// <returns><c>true</c> if the <see cref="HideSelection"/> property 
        /// should be serialized; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// This function is useful when using a
        /// PropertyBag control.
        /// </remarks>
        public virtual Boolean ShouldSerializeHideSelection()
        {
            // Serialized only when it differs from Consts.DefaultHideSelection.
            return !(hideSelection == Consts.DefaultHideSelection);
        }

        /// <summary>
        /// Gets or sets the selection start date.
        /// </summary>
        /// <value>The selection start date.</value>
        public virtual DateTime SelectionStart
        {
            get { return selectionStart; }
            set
            {
                // Assigning the current value is silent: no callback and no notification.
                if (selectionStart != value)
                {
                    selectionStart = value;
                    OnSelectionStartChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selection finish date.
        /// </summary>
        /// <value>The selection finish date.</value>
        public virtual DateTime SelectionFinish
        {
            get { return selectionFinish; }
            set
            {
                if (selectionFinish != value)
                {
                    selectionFinish = value;
                    OnSelectionFinishChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selection mark date.
        /// </summary>
        /// <value>The selection mark date.</value>
        public virtual DateTime SelectedDate
        {
            get { return selectedDate; }
            set
            {
                if (selectedDate != value)
                {
                    selectedDate = value;
                    OnSelectedDateChanged();
                }
            }
        }
        
        /// <summary>
        /// Indicates whether a selection date range is empty.
        /// </summary>
        /// <value><c>true</c> if a selection date range is empty; 
        /// otherwise, <c>false</c>.</value>
        public virtual Boolean IsEmpty
        {
            get
            {
                // Either bound at MinValue counts as empty, so a range that really starts at
                // DateTime.MinValue cannot be represented.
                return selectionStart == DateTime.MinValue ||
                    selectionFinish == DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the selected date range is 
        /// hidden when the control loses focus.
        /// </summary>
        /// <value><c>true</c> if the selected date range is hidden when the date 
        /// control loses focus; otherwise, <c>false</c>.</value>
        public virtual Boolean HideSelection
        {
            get { return hideSelection; }
            set
            {
                if (hideSelection != value)
                {
                    hideSelection = value;
                    OnHideSelectionChanged();
                }
            }
        }

        #endregion
        #region IDisposable

        /// <summary>
        /// Releases the unmanaged resources used by the class and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>True</c> to release both managed and unmanaged resources; 
        /// c</c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(Boolean disposing)
        {
        }

        /// <summary>
        /// Performs defined application tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose(bool) has no work here; SuppressFinalize only matters for subclasses that
            // add a finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        #region INotifier methods

        /// <summary>
        /// Methods that is to be called when a message is sent to the object.
        /// </summary>
        /// <param name="sender">Object that is calling this method.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public virtual void Notification(Object sender, EventArgs e)
        {
            // Forwards the original sender, not this, so receivers can still tell which object
            // changed.
            NotifyEvent(sender, e);
        }

        #endregion
    }
}
