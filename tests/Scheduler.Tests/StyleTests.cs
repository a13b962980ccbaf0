/*
 * Checks how styles report changes: a Listener registered through AddNotifier records every sender
 * passed to Notification, and the tests compare that list to see who reported, how often and when.
 * Covered are nested BeginUpdate/EndUpdate batching, Reset under a chosen look, a container
 * passing on its child's change, Clone copying sub-styles, and swapping a style through a property
 * so the new one is heard and the old one is not. Two tests walk properties by reflection so each
 * settable style property is checked without naming it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.OutlookBar.Styles;
using VelneNo.Scheduler.Styles;
using Xunit;

namespace Scheduler.Tests
{
    public class StyleTests
    {
        /// <summary>
        /// Senders are kept in arrival order, so Assert.Equal against a one-element array checks
        /// both that exactly one notification came and who sent it.
        /// </summary>
        class Listener : INotifier
        {
            public readonly List<object> Senders = new List<object>();
            public void Notification(object sender, EventArgs e) { Senders.Add(sender); }
        }

        [Fact]
        public void SubStyleChangeReachesNotifierOnceAfterOutermostEndUpdate()
        {
            ItemStyle style = new ItemStyle();
            Listener listener = new Listener();
            style.AddNotifier(listener);

            // Two nested BeginUpdate calls: the first EndUpdate must not report, and after the
            // outer one the two sub-style changes must arrive as a single notification whose
            // sender is the item style.
            style.BeginUpdate();
            style.BeginUpdate();
            style.BrushStyle.BackColor = Color.Red;
            style.ColorStyle.Color = Color.Blue;
            style.EndUpdate();
            Assert.Empty(listener.Senders);
            style.EndUpdate();

            Assert.Equal(new object[] { style }, listener.Senders);
            Assert.True(style.BrushStyle.Active);
        }

        [Theory]
        [InlineData(ControlViewLook.Office2007)]
        [InlineData(ControlViewLook.Office2010)]
        public void ResetUnderALookGivesThatLooksConstants(ControlViewLook look)
        {
            WeekDaysStyle style = new WeekDaysStyle();
            style.Look = look;
            // The BackColor set here must be replaced on Reset by the constant of the look chosen
            // above, which the assert picks by the look argument.
            style.BrushStyle.BackColor = Color.Red;
            style.Reset();

            Assert.Equal(look == ControlViewLook.Office2007 ? EventStyles2007Consts.DefaultWeekDaysBackColor
                : EventStyles2010Consts.DefaultWeekDaysBackColor, style.BrushStyle.BackColor);
            Assert.True(style.BrushStyle.Active);
        }

        [Fact]
        public void ContainerStylePassesAChildsChangeOn()
        {
            EventViewStyle style = new EventViewStyle();
            Listener listener = new Listener();
            style.AddNotifier(listener);

            style.HeaderStyle.ColorStyle.Color = Color.Red;

            // The sender is the header style, not the container, so the container passes the
            // child's notification on with the child as sender.
            Assert.Equal(new object[] { style.HeaderStyle }, listener.Senders);
        }

        [Fact]
        public void SchedViewStyleResetResetsThePrevNextDateStyles()
        {
            SchedViewStyle style = new SchedViewStyle();
            style.PrevNextDateHotStyle.BrushStyle.Brush = Brushes.Red;
            style.Reset();

            // Reset must put a gradient brush back in place of the solid brush set above.
            Assert.IsType<System.Drawing.Drawing2D.LinearGradientBrush>(style.PrevNextDateHotStyle.BrushStyle.Brush);
        }

        [Fact]
        public void SchedViewStyleCloneCopiesThePrevNextDateStyles()
        {
            SchedViewStyle style = new SchedViewStyle();
            style.PrevNextDateStyle.ColorStyle.Color = Color.Red;
            style.PrevNextDateHotStyle.ColorStyle.Color = Color.Blue;

            ISchedViewStyle clone = (ISchedViewStyle)style.Clone();

            Assert.Equal(Color.Red, clone.PrevNextDateStyle.ColorStyle.Color);
            Assert.Equal(Color.Blue, clone.PrevNextDateHotStyle.ColorStyle.Color);
        }

        [Fact]
        public void ACloneCopiesTheViewStyleAndDisposingItLeavesTheOriginalsAlone()
        {
            EventViewStyle style = new EventViewStyle();
            style.ViewStyle.ColorStyle.Color = Color.Red;
            IControlViewStyle clone = style.Clone();
            Assert.Equal(Color.Red, clone.ViewStyle.ColorStyle.Color);
            // Disposing the clone must not detach the original's view style; the notification
            // below shows the original still reports, with its own view style as sender.
            clone.Dispose();

            Listener listener = new Listener();
            style.AddNotifier(listener);
            style.ViewStyle.ColorStyle.Color = Color.Blue;

            Assert.Equal(new object[] { style.ViewStyle }, listener.Senders);
        }

        // Each item style property the type declares (or just the one named): once a new style is set, its changes are
        // heard and the old one's are not.
        [Theory]
        [InlineData(typeof(ControlViewStyle))]
        [InlineData(typeof(EventViewStyle))]
        [InlineData(typeof(MonthViewStyle))]
        [InlineData(typeof(DateViewStyle))]
        [InlineData(typeof(SchedViewStyle))]
        [InlineData(typeof(SelectionStyle))]
        [InlineData(typeof(OutlookBarSectionsStyle), "NormalStyle")]
        [InlineData(typeof(OutlookBarSectionsStyle), "HotStyle")]
        [InlineData(typeof(OutlookBarGroupsStyle))]
        public void ANewItemStyleSetThroughAPropertyIsHeardInsteadOfTheOldOne(Type type, string only = null)
        {
            INotify owner = (INotify)Activator.CreateInstance(type);
            Listener listener = new Listener();
            owner.AddNotifier(listener);
            List<string> tried = new List<string>(), unheard = new List<string>();
            // DeclaredOnly limits the walk to properties the given type itself declares, so
            // inherited properties are not tested again under this row.
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (property.PropertyType != typeof(IItemStyle) || !property.CanWrite || (only != null && property.Name != only))
                    continue;
                IItemStyle old = (IItemStyle)property.GetValue(owner);
                IItemStyle style = new ItemStyle();
                property.SetValue(owner, style);
                // Cleared after the set, so whatever the swap itself reported is not counted and
                // only the two color changes below matter.
                listener.Senders.Clear();

                style.ColorStyle.Color = Color.Red;
                old.ColorStyle.Color = Color.Blue;

                tried.Add(property.Name);
                // Exactly one sender, the new style, is expected: a second entry means the old
                // style is still heard, none means the new one is not.
                if (listener.Senders.Count != 1 || listener.Senders[0] != style)
                    unheard.Add(property.Name);
            }

            // Guards against a type or name filter that matches no property, which would let the
            // loop pass without testing anything.
            Assert.NotEmpty(tried);
            Assert.Empty(unheard);
        }

        [Fact]
        public void ANewSubStyleSetThroughAnItemStylePropertyIsHeardInsteadOfTheOldOne()
        {
            ItemStyle style = new ItemStyle();
            Listener listener = new Listener();
            style.AddNotifier(listener);
            List<string> tried = new List<string>(), unheard = new List<string>();
            // All public properties, inherited ones included, whose type is a style; the count
            // assert below ties that set to seven.
            foreach (PropertyInfo property in typeof(ItemStyle).GetProperties())
            {
                if (!typeof(IStyle).IsAssignableFrom(property.PropertyType))
                    continue;
                IStyle old = (IStyle)property.GetValue(style);
                // A fresh instance of the old sub-style's runtime type, so the setter receives the
                // same kind of style.
                IStyle sub = (IStyle)Activator.CreateInstance(old.GetType());
                property.SetValue(style, sub);
                listener.Senders.Clear();

                // Active is the change used because every IStyle has it; heard is read before the
                // old style changes, so the new one must give one notification and the old one
                // must add none.
                sub.Active = !sub.Active;
                int heard = listener.Senders.Count;
                old.Active = !old.Active;

                tried.Add(property.Name);
                if (heard != 1 || listener.Senders.Count != 1)
                    unheard.Add(property.Name);
            }

            // Seven is the number of style properties the walk is expected to find on ItemStyle;
            // any other count means the walk no longer covers the same set.
            Assert.Equal(7, tried.Count);
            Assert.Empty(unheard);
        }

        [Fact]
        public void ANewGroupsStyleSetOnTheBarStyleIsHeardInsteadOfTheOldOne()
        {
            OutlookBarStyle style = new OutlookBarStyle();
            // The listener is added only after the swap, so the swap itself is not counted; the
            // expected sender is the groups' normal style, passed on through the bar style.
            IOutlookBarGroupsStyle old = style.GroupsStyle;
            IOutlookBarGroupsStyle groups = new OutlookBarGroupsStyle();
            style.GroupsStyle = groups;
            Listener listener = new Listener();
            style.AddNotifier(listener);

            groups.NormalStyle.ColorStyle.Color = Color.Red;
            old.NormalStyle.ColorStyle.Color = Color.Blue;

            Assert.Equal(new object[] { groups.NormalStyle }, listener.Senders);
        }
    }
}
