using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MelviDex.Visuals
{
    /// <summary>
    /// An area of the face image that acts as a button; Location and Size are in the panel's
    /// pixels.
    /// </summary>
    class PseudoButton
    {
        public event EventHandler Clicked;

        public Point Location { get; set; }
        public Size Size { get; set; }

        public Rectangle Bounds
        {
            get { return new Rectangle(Location, Size); }
        }

        internal void OnClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Shows the face image and raises Clicked on the pseudo button under a mouse click.
    /// </summary>
    class PseudoBtnPanel : Panel
    {
        private readonly List<PseudoButton> buttons = new List<PseudoButton>();

        public PseudoBtnPanel()
        {
            DoubleBuffered = true;
        }

        public void AddButton(PseudoButton button)
        {
            buttons.Add(button);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (PseudoButton button in buttons)
            {
                if (button.Bounds.Contains(e.Location)) button.OnClicked();
            }
        }

        /// <summary>
        /// Outlines each button, so they can be found on a face image that does not show them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (PseudoButton button in buttons)
            {
                e.Graphics.DrawRectangle(SystemPens.ControlDark, button.Bounds);
            }
        }
    }
}
