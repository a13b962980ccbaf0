using System;
using System.Collections.Generic;
using System.Drawing;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using Xunit;

namespace Scheduler.Tests
{
    public class StyleTests
    {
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
    }
}
