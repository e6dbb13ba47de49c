/*
 * Draws a scale's front panel, with a digit label, three indicator lamps and four clickable
 * pseudo-buttons over a background image, and passes the button clicks on to the scale. Once a
 * SelvariaDevice is assigned, the control is registered as its listener. DisplayRead copies the
 * display text and flags, CommunicationError shows an error text and turns every lamp off, and
 * ScaleDescRead switches the panel to the Selvaria8A layout when the scale reports that model.
 * Tare, Zero and Enter act through the device's Owner, while Off only raises CloseClicked for the
 * container.
 */
using System;
using System.Windows.Forms;
using MelviDex.Comm;
using MelviDex.Properties;
using System.Drawing;

namespace MelviDex.Visuals
{
    internal partial class SelvariaControl : UserControl, ISelvariaDeviceListener
    {
        /// <summary>
        /// Raised by the Off button with null event data.
        /// </summary>
        public event EventHandler CloseClicked;

        /// <summary>
        /// Set by MakeSelvaria or MakeSelvaria8A; the three lamp setters read it to choose between
        /// hiding a lamp and swapping its image.
        /// </summary>
        enum SelvariaType
        {
            Unknown,Selvaria8A
        };

        private PseudoButton psbTare;
        private PseudoButton psbZero;
        private PseudoButton psbEnter;
        private PseudoButton psbOff;
        private SelvariaType selvariaType;

        public SelvariaControl()
        {
            InitializeComponent();
            // Buttons must exist before MakeSelvaria positions them; the font is set afterwards to
            // replace the designer's 48-point one. At 40 points a line of digits fits the display's
            // 65 to 70 pixels: Mono draws no line that is taller than the label.
            InitializeComponent2();
            this.labDisplDigits.Font = new Font(FontSvr.fontFamily, 40.0F);
        }

        /// <summary>
        /// All four buttons are created, added to the panel and wired before MakeSelvaria runs,
        /// because it positions each of them and sets the generic layout.
        /// </summary>
        private void InitializeComponent2()
        {
            psbTare = new PseudoButton();
            this.pseudoBtnPanel1.AddButton(psbTare);
            psbTare.Clicked += PsbTare_Clicked;

            psbZero = new PseudoButton();
            this.pseudoBtnPanel1.AddButton(psbZero);
            psbZero.Clicked += PsbZero_Clicked;

            psbEnter = new PseudoButton();
            this.pseudoBtnPanel1.AddButton(psbEnter);
            psbEnter.Clicked += PsbEnter_Clicked;

            psbOff = new PseudoButton();
            this.pseudoBtnPanel1.AddButton(psbOff);
            psbOff.Clicked += PsbOff_Clicked;


            MakeSelvaria();
        }


        /// <summary>
        /// pnt is the button's centre: with the designer's layout, coords[2] (284, 251) and size
        /// 42x42 put the top-left corner at (263, 230).
        /// </summary>
        void LocateBtn(PseudoButton psb, Point pnt, Size s)
        {
            psb.Location = new Point(pnt.X - s.Width / 2, pnt.Y - s.Height / 2);
            psb.Size = s;

        }

        void PsbZero_Clicked(object sender, EventArgs e)
        {
            // Does nothing until a device with an owner is attached.
            if (selvariaDevice?.Owner != null)
                selvariaDevice.Owner.ZeroScale();
        }

        void PsbTare_Clicked(object sender, EventArgs e)
        {
            if (selvariaDevice?.Owner != null)
                selvariaDevice.Owner.TareScale();
        }

        void PsbEnter_Clicked(object sender, EventArgs e)
        {
            // Saving goes through the owner's owner and does nothing if any link is missing, or while
            // the scale is offline: the display already shows why.
            var commander = selvariaDevice?.Owner;
            if(commander != null)
            {
                try
                {
                    selvariaDevice?.Owner?.Owner?.SaveMeasurement(commander);
                }
                catch (OfflineException)
                {
                }
            }
        }

        void PsbOff_Clicked(object sender, EventArgs e)
        {
            CloseClicked?.Invoke(this, null);
        }

        private SelvariaDevice selvariaDevice;
        /// <summary>
        /// Unregisters from the previous device before registering with the new one, so through
        /// this property the control listens to at most one device; null just detaches.
        /// </summary>
        public SelvariaDevice SelvariaDevice
        {
            get { return selvariaDevice; }
            set
            {
                selvariaDevice?.RemoveListener(this);
                selvariaDevice = value;
                selvariaDevice?.AddListener(this);

            }
        }

        public void CommunicationError(Exception exc)
        {
            // All lamps go off along with the error text, so no stale flag stays lit.
            labDisplDigits.Text = Resource1.NoAnswerError;
            SetNetIndicator(false);
            SetStabIndicator(false);
            SetZeroIndicator(false);
        }

        /// <summary>
        /// Selvaria8A lamps stay visible and swap on/off images; the generic face shows or hides the
        /// lamp.
        /// </summary>
        private void SetNetIndicator(bool b)
        {
            switch (selvariaType)
            {
                case SelvariaType.Selvaria8A:
                    pbNetFlag.Image = b ? Resources.SELVARIA8A_net_on : Resources.SELVARIA8A_net_off;
                    break;
                default:
                    pbNetFlag.Visible = b;
                    break;
            }
        }
        /// <summary>
        /// Same scheme as SetNetIndicator, for the stability lamp.
        /// </summary>
        private void SetStabIndicator(bool b)
        {
            switch (selvariaType)
            {
                case SelvariaType.Selvaria8A:
                    pbStabFlag.Image = b ? Resources.SELVARIA8A_stasb_on : Resources.SELVARIA8A_stasb_off;
                    break;
                default:
                    pbStabFlag.Visible = b;
                    break;
            }
        }
        private void SetZeroIndicator(bool b)
        {
            switch (selvariaType)
            {
                case SelvariaType.Selvaria8A:
                    pbZeroFlag.Image = b ? Resources.SELVARIA8A_zero_on : Resources.SELVARIA8A_zero_off;
                    break;
                default:
                    pbZeroFlag.Visible = b;
                    break;
            }

        }

        /// <summary>
        /// Each display read replaces the digits and all three lamps together.
        /// </summary>
        public void DisplayRead(SelvariaDevice sender, bool ready)
        {
            labDisplDigits.Text = sender.StandardDisplay();
            SetNetIndicator(sender.NetFlag);
            SetStabIndicator(sender.StabFlag);
            SetZeroIndicator(sender.ZeroFlag);
        }

        /// <summary>
        /// Only the SELVARIA8A description changes the layout; null, empty and other descriptions
        /// keep the current one, and nothing here returns to the generic layout.
        /// </summary>
        public void ScaleDescRead(SelvariaDevice sender)
        {
            if (!string.IsNullOrEmpty(sender.ScaleDesc))
            {
                switch (sender.ScaleDesc)
                {
                    case "SELVARIA8A":
                        MakeSelvaria8A();
                        break;
                    default:
                        break;
                }
            }
        }


        private void MakeSelvaria()
        {
            selvariaType = SelvariaType.Unknown;
            // Height follows the width at the generic panel's proportion: the designer's width 615
            // gives 615 / 2.078 = 295.96, truncated to 295.
            Size = new Size(Width, (int)(Width / 2.078));
            pseudoBtnPanel1.BackgroundImage = Resources.Maskownica;
            labDisplDigits.Location = new Point(79, 84);
            labDisplDigits.Size = new Size(409, 70);

            var coords = new Point[]
            {
                new Point(122, 251),
                new Point(202, 251),
                new Point(284, 251),
                new Point(364, 251),
                new Point(445, 251),
                new Point(545, 251)
            };
            var sz = new Size(42, 42);
            LocateBtn(psbTare, coords[2], sz);
            LocateBtn(psbZero, coords[3], sz);
            LocateBtn(psbEnter, coords[4], sz);
            LocateBtn(psbOff, coords[5], sz);

            pbStabFlag.Location = new Point(91, 163);
            pbStabFlag.Size = new Size(31, 8);
            // Restores the stretched generic images, undoing MakeSelvaria8A's size mode and images.
            pbStabFlag.SizeMode = PictureBoxSizeMode.StretchImage; pbStabFlag.Image = Resources.stab;


            pbNetFlag.Location = new Point(181, 163);
            pbNetFlag.Size = new Size(21, 8);
            pbNetFlag.SizeMode = PictureBoxSizeMode.StretchImage; pbNetFlag.Image = Resources.ptr;


            pbZeroFlag.Location = new Point(389, 163);
            pbZeroFlag.Size = new Size(21, 8);
            pbZeroFlag.SizeMode = PictureBoxSizeMode.StretchImage;pbZeroFlag.Image = Resources.ptr;







            // Generic lamps are shown or hidden, so all three start hidden.
            SetNetIndicator(false);
            SetStabIndicator(false);
            SetZeroIndicator(false);
        }

        void MakeSelvaria8A()
        {
            selvariaType = SelvariaType.Selvaria8A;
            // Same idea with the Selvaria8A proportion: width 615 gives 292.02, truncated to 292.
            Size = new Size(Width, (int)(Width / 2.106));

            pseudoBtnPanel1.BackgroundImage = Resources.SELVARIA8A;
            labDisplDigits.Location = new Point(161, 116);
            labDisplDigits.Size = new Size(292, 65);

            var coords = new Point[]
            {
                new Point(112, 240),
                new Point(188, 240),
                new Point(264, 240),
                new Point(339, 240),
                new Point(415, 240),
                new Point(542, 240)
            };
            // Larger buttons: the 63x52 Tare button centred on (264, 240) gets its corner at (233,
            // 214), since the integer halves are 31 and 26.
            var sz = new Size(63, 52);
            LocateBtn(psbTare, coords[2], sz);
            LocateBtn(psbZero, coords[3], sz);
            LocateBtn(psbEnter, coords[4], sz);
            LocateBtn(psbOff, coords[5], sz);


            pbStabFlag.Location = new Point(293, 84);
            pbStabFlag.Size = new Size(30, 16);
            // Normal size mode draws the on and off images at their own size instead of stretching
            // them.
            pbStabFlag.SizeMode = PictureBoxSizeMode.Normal;
            // Visible is set because the generic layout may have hidden the lamp, and in this
            // layout the setters only swap images and never show it again.
            pbStabFlag.Visible = true;


            pbNetFlag.Location = new Point(354, 80);
            pbNetFlag.Size = new Size(28, 20);
            pbNetFlag.SizeMode = PictureBoxSizeMode.Normal;
            pbNetFlag.Visible = true;


            pbZeroFlag.Location = new Point(234, 80);
            pbZeroFlag.Size = new Size(28, 20);
            pbZeroFlag.SizeMode = PictureBoxSizeMode.Normal;
            pbZeroFlag.Visible = true;

            // The lamps show their off images until the next DisplayRead.
            SetNetIndicator(false);
            SetStabIndicator(false);
            SetZeroIndicator(false);
        }
    }
}
