/*
 * Builds a shown form holding an OutlookBar with three groups and their sections, then checks
 * group selection, section collapsing and the splitter that turns groups into icons. Mouse input
 * is sent by invoking Control's protected OnMouseDown, OnMouseUp and OnMouseMove through
 * reflection, at points taken from the bar's and groups' own hit-test rectangles. Each test
 * disposes its form through using, so bars do not carry state between tests.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelneNo.Scheduler.OutlookBar;
using Xunit;

namespace Scheduler.Tests
{
    public class OutlookBarTests
    {
        // The demo's bar: Calendar (one headerless section), Mail (two sections), Contact (one section).
        static Form DemoBar(out OutlookBar bar, out OutlookBarGroup[] groups, out OutlookBarSection mailFolders)
        {
            // Fixed client size and section heights so the layout is the same on every run.
            Form form = new Form { ClientSize = new Size(219, 529) };
            bar = new OutlookBar();
            bar.Font = new Font("Arial", 8F);
            // One blank large and one blank small image per group, matching ImageIndex 0 to 2.
            bar.Images.Images = Blank(3, 24);
            bar.Images.SmallImages = Blank(3, 16);
            groups = new OutlookBarGroup[3];
            // Section heights per group: Calendar 314, Mail 100 and 226, Contact 189.
            int[][] heights = { new[] { 314 }, new[] { 100, 226 }, new[] { 189 } };
            for (int i = 0; i < 3; i++)
            {
                OutlookBarGroup group = groups[i] = new OutlookBarGroup { ImageIndex = i, Size = new Size(219, 389) };
                group.Text = new[] { "Calendar", "Mail", "Contact" }[i];
                foreach (int h in heights[i])
                {
                    // AlwaysVisible is set only for Calendar's single section.
                    OutlookBarSection section = new OutlookBarSection { Size = new Size(219, h), AlwaysVisible = i == 0 };
                    // Each section goes both into the group's Controls and its Sections list;
                    // groups are added to the bar the same way.
                    group.Controls.Add(section);
                    group.Sections.Add(section);
                }
                bar.Controls.Add(group);
                bar.Groups.Add(group);
            }
            // The second Mail section, the one whose header the section test clicks.
            mailFolders = (OutlookBarSection)groups[1].Sections[1];
            bar.Dock = DockStyle.Fill;
            form.Controls.Add(bar);
            // Showing the form and pumping messages lets the bar lay out before any hit rectangle
            // is asked for.
            form.Show();
            Application.DoEvents();
            return form;
        }

        static ImageList Blank(int count, int size)
        {
            ImageList list = new ImageList { ImageSize = new Size(size, size) };
            for (int i = 0; i < count; i++)
                list.Images.Add(new Bitmap(size, size));
            return list;
        }

        /// <summary>
        /// Looks the method up on Control, and Invoke on a virtual method runs the override, so the
        /// bar or splitter handles the event as if it came from Windows: one left click at p.
        /// </summary>
        static void Raise(Control control, string method, Point p)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
        }

        /// <summary>
        /// Presses and releases at the rectangle's centre, e.g. (0, 400, 219, 30) gives (109, 415).
        /// </summary>
        static void Click(Control control, Rectangle rect)
        {
            Point p = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
            Raise(control, "OnMouseDown", p);
            Raise(control, "OnMouseUp", p);
        }

        /// <summary>
        /// Asks the bar for the group's button rectangle in bar coordinates; the test fails if the
        /// bar reports no rectangle.
        /// </summary>
        static Rectangle GroupButton(OutlookBar bar, IOutlookBarGroup group)
        {
            IOutlookBarHitTestInfo info = new OutlookBarHitTestInfo();
            info.Init();
            info.HitTest = OutlookBarHitTest.Group;
            info.Group = group;
            Assert.True(bar.GetHitRect(info));
            return info.Rectangle;
        }

        [Fact]
        public void ClickOnGroupButtonSelectsItAndRaisesGroupClick()
        {
            using (DemoBar(out OutlookBar bar, out OutlookBarGroup[] groups, out _))
            {
                IOutlookBarGroup clicked = null;
                bar.GroupClick += (s, e) => clicked = e.Group;

                Click(bar, GroupButton(bar, groups[1]));

                Assert.Same(groups[1], bar.SelectedGroup);
                Assert.Same(groups[1], clicked);
                // Selecting Mail shows its page and hides Calendar's.
                Assert.True(groups[1].Visible);
                Assert.False(groups[0].Visible);
            }
        }

        [Fact]
        public void ClickOnSectionHeaderTogglesItAndRaisesSectionClick()
        {
            using (DemoBar(out OutlookBar bar, out OutlookBarGroup[] groups, out OutlookBarSection mailFolders))
            {
                // Mail must be laid out before its section header has a rectangle.
                bar.SelectedGroup = groups[1];
                Application.DoEvents();
                IOutlookBarSection clicked = null;
                groups[1].SectionClick += (s, e) => clicked = e.Section;
                IOutlookBarHitTestInfo info = new OutlookBarHitTestInfo();
                info.Init();
                info.HitTest = OutlookBarHitTest.Section;
                info.Group = groups[1];
                info.Section = mailFolders;
                Assert.True(groups[1].GetHitRect(info));

                // The rectangle came from the group, so the click goes to the group and not to the
                // bar.
                Click(groups[1], info.Rectangle);
                Assert.Same(mailFolders, clicked);
                // The first click collapses the section and hides it; the second below restores
                // both.
                Assert.False(mailFolders.Expanded);
                Assert.False(mailFolders.Visible);

                Click(groups[1], info.Rectangle);
                Assert.True(mailFolders.Expanded);
                Assert.True(mailFolders.Visible);
            }
        }

        [Fact]
        public void SplitterMoveCollapsesGroupToIconAndBack()
        {
            using (DemoBar(out OutlookBar bar, out OutlookBarGroup[] groups, out _))
            {
                Control splitter = bar.Controls.OfType<OutlookBarSplitter>().Single();
                // Moving the splitter by one group-button height is one step.
                int step = GroupButton(bar, groups[1]).Height;
                Rectangle button = GroupButton(bar, groups[2]);
                Assert.True(groups[2].IsVisible);

                // Capture is set, as a pressed button would set it, before the moves.
                splitter.Capture = true;
                // Dragging down one step turns the last group into an icon below the buttons,
                // narrower than the button it replaced.
                Raise(splitter, "OnMouseMove", new Point(5, step));
                Assert.False(groups[2].IsVisible);
                Rectangle icon = GroupButton(bar, groups[2]);
                Assert.True(icon.Y > button.Bottom && icon.Width < button.Width);
                Click(bar, icon);
                Assert.Same(groups[2], bar.SelectedGroup);

                // Dragging back up one step restores Contact's full button at its old rectangle.
                Raise(splitter, "OnMouseMove", new Point(5, -step));
                Assert.True(groups[2].IsVisible);
                Assert.Equal(button, GroupButton(bar, groups[2]));
                splitter.Capture = false;
            }
        }
    }
}
