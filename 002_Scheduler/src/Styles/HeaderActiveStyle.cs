using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
    /// <summary>
    /// Implements the header style under the mouse.
    /// </summary>
    public class HeaderActiveStyle : HeaderStyle
    {
        #region IStyle methods

        /// <summary>
        /// Resets the header active style properties: the header highlighted.
        /// </summary>
        public override void Reset()
        {
            // EndUpdate sits in finally so every BeginUpdate is matched even when a reset step
            // throws.
            BeginUpdate();
            try
            {
                base.Reset();
                // Runs after base.Reset(); the OR keeps whatever effect flags the header defaults
                // set and adds the highlight.
                BrushStyle.Effect |= BrushEffect.Highligth;
            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion
    }
}
