/*
 * Turns a PictureBox into a push button that restyles itself for four states (normal, down, hover,
 * disabled). The mouse handlers, the Enabled setter and the keyboard path keep the hover/down
 * flags, copy the matching fore color, font, image and icon into the base control, and set
 * m_CurrentState. OnPaint then uses m_CurrentState to pick one frame from horizontal image strips,
 * and draws the text and icon on top. Space and Enter key messages are routed into the same press,
 * release and click methods the mouse uses. A press with any button other than the left is
 * reported through RightClick instead of Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace System.Windows.Forms
{
	/// <summary>
	/// Implements IButtonControl so a form can use it as an accept or cancel button; PerformClick
	/// and DialogResult are the members that matter for that.
	/// </summary>
	public class cMRStyleButton : PictureBox, IButtonControl
	{

		/// <summary>
		/// Signature of the RightClick event, which OnClick raises for presses made with a non-left
		/// mouse button.
		/// </summary>
		public delegate void delRightClick(object sender, EventArgs e);

		#region " variable declaration "

		private DialogResult _DialogResult;
		private Color _HoverForeColor, _NormalForeColor, _DownForeColor, _DisabledForeColor;
		private Font _NormalFont, _DownFont, _HoverFont, _DisabledFont;
		private Image _NormalImage, _HoverImage, _DownImage, _DisabledImage;
		/// <summary>
		/// hover and down track the pointer and press state across the event handlers; holdingSpace
		/// is true between a Space key press and its release; botherButton marks a press made with
		/// a non-left mouse button until the next OnMouseUp clears it.
		/// </summary>
		private bool hover, down, isDefault, holdingSpace, botherButton;
		private int m_DownShiftToRight = 1, m_DownShiftToBottom = 1;
		private float m_TextTop;
		private bool m_UseTextTop;
		private float m_TextLeft;
		private bool m_UseTextLeft;
		/// <summary>
		/// The icon OnPaint actually draws; the state handlers and icon setters copy one of the
		/// four per-state icons into it.
		/// </summary>
		private Image m_Icon;
		private Image m_DisabledIcon, m_DownIcon, m_HoverIcon, m_NormalIcon;
		private float m_IconLeft;
		private float m_IconTop;
		private bool m_UseIconLeft = false;
		private bool m_UseIconTop = false;

		/// <summary>
		/// fBaseFontSize is the size the shrink-to-fit loop in OnPaint starts counting down from.
		/// </summary>
		private float fBaseFontSize;
		/// <summary>
		/// fCurrentFontSize is the size OnPaint left the font at, so a later paint can tell whether
		/// something else has replaced the font since.
		/// </summary>
		private float fCurrentFontSize;
		private float fMinFontSize = 7;
		/// <summary>
		/// Sprite strips drawn by OnPaint: each holds 3 frames side by side, or 4 when
		/// ImageContainsDisableImage is true, in the order of eCurrentState.
		/// </summary>
		private Image m_LeftImage, m_MiddleImage, m_RightImage;
		/// <summary>
		/// When false, the strips have no disabled frame and OnPaint draws the normal frame for the
		/// disabled state.
		/// </summary>
		private bool m_ImageContainsDisableImage=false;

		public Image LeftImage
		{
			get
			{
				return m_LeftImage;
			}
			set
			{
				m_LeftImage = value;
			}
		}
		public Image MiddleImage
		{
			get
			{
				return m_MiddleImage;
			}
			set
			{
				m_MiddleImage = value;
			}
		}
		public Image RightImage
		{
			get
			{
				return m_RightImage;
			}
			set
			{
				m_RightImage = value;
			}
		}
		public bool ImageContainsDisableImage
		{
			get
			{
				return m_ImageContainsDisableImage;
			}
			set
			{
				m_ImageContainsDisableImage = value;
			}
		}
		/// <summary>
		/// The numeric value of each member is used directly as the frame index into the image
		/// strips, so the order Normal, Down, Hover, Disable must match the frame order in the
		/// artwork.
		/// </summary>
		private enum eCurrentState
		{
			Normal,
			Down,
			Hover,
			Disable
		}


		/// <summary>
		/// Set by every state change and read only by OnPaint to choose the frame.
		/// </summary>
		private eCurrentState m_CurrentState;
		private bool m_ThreePartImage = true;
		[Description("tells about the button if the button image is in three parts or not. if yes then specify all the three images in left,middle and right. else specify image in middle image")]
		public bool ThreePartImage
		{
			get
			{
				return m_ThreePartImage;
			}
			set
			{
				m_ThreePartImage = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
		public float IconTop
		{
			get
			{
				return m_IconTop;
			}
			set
			{
				m_IconTop = value;
				this.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public bool UseIconTop
		{
			get
			{
				return m_UseIconTop;
			}
			set
			{
				m_UseIconTop = value;
				this.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public float IconLeft
		{
			get
			{
				return m_IconLeft;
			}
			set
			{
				m_IconLeft = value;
				this.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
		public bool UseIconLeft
		{
			get
			{
				return m_UseIconLeft;
			}
			set
			{
				m_UseIconLeft = value;
				this.Refresh();
			}
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public Image HoverIcon
		{
			get
			{
				return m_HoverIcon;
			}
			// The new icon replaces the drawn one only if the control is hovering right now;
			// otherwise it is picked up on the next mouse move or release.
			set
			{
				m_HoverIcon = value;
				if (hover)
				{
					m_Icon = value;
				}
				this.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
		public Image DownIcon
		{
			get
			{
				return m_DownIcon;
			}
			set
			{
				m_DownIcon = value;
				if (down)
				{
					m_Icon = value;
				}
				this.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public Image NormalIcon
		{
			get
			{
				return m_NormalIcon;
			}
			set
			{
				m_NormalIcon = value;
				// The normal icon is shown at once only when the control is idle and enabled, the
				// same condition the other icon setters leave out.
				if (!hover && !down && Enabled)
				{
					m_Icon = value;
				}
				this.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public Image DisabledIcon
		{
			get
			{
				return m_DisabledIcon;
			}
			set
			{
				m_DisabledIcon = value;
				if (!Enabled)
				{
					m_Icon = value;
				}
				this.Refresh();
			}
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public float TextTop
		{
			get
			{
				return m_TextTop;
			}
			set
			{
				m_TextTop = value;
				this.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public bool UseTextTop
		{
			get
			{
				return m_UseTextTop;
			}
			set
			{
				m_UseTextTop = value;
				this.Refresh();
			}
		}



		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public float TextLeft
		{
			get
			{
				return m_TextLeft;
			}
			set
			{
				m_TextLeft = value;
				this.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public bool UseTextLeft
		{
			get
			{
				return m_UseTextLeft;
			}
			set
			{
				m_UseTextLeft = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Pixels the text moves right while the button is held down; DownShiftToBottom moves it
		/// down the same way.
		/// </summary>
		[DefaultValue(1), Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int DownShiftToRight
		{
			get
			{
				return m_DownShiftToRight;
			}
			set
			{
				m_DownShiftToRight = value;
				this.Refresh();
			}
		}

		[DefaultValue(1), Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int DownShiftToBottom
		{
			get
			{
				return m_DownShiftToBottom;
			}
			set
			{
				m_DownShiftToBottom = value;
				this.Refresh();
			}
		}

		#endregion

		#region " Properties "

		/// <summary>
		/// Private, so these per-state images can only be set from inside the class; the setter
		/// also swaps the shown Image if the pointer is over the control.
		/// </summary>
		[Category("Appearance")]
		private Image HoverImage
		{
			get
			{
				return _HoverImage;
			}
			set
			{
				_HoverImage = value;
				if (hover)
					Image = value;
			}
		}

		[Category("Appearance")]
		private Image DownImage
		{
			get
			{
				return _DownImage;
			}
			set
			{
				_DownImage = value;
				if (down)
					Image = value;
			}
		}
		[Category("Appearance")]
		private Image NormalImage
		{
			get
			{
				return _NormalImage;
			}
			set
			{
				_NormalImage = value;
				if (!hover && !down && Enabled)
				{
					Image = value;
				}
			}
		}

		[Category("Appearance")]
		private Image DisabledImage
		{
			get
			{
				return _DisabledImage;
			}
			// Only stored; the Enabled setter and OnMouseUp apply it when the control is disabled.
			set
			{
				_DisabledImage = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public Color NormalForeColor
		{
			get
			{
				return _NormalForeColor;
			}
			// Applies the new color at once: while disabled, the disabled color wins if one is
			// set; while enabled, it overwrites the current color even when hovering or pressed,
			// until the next mouse event restyles the control.
			set
			{
				_NormalForeColor = value;
				if (!Enabled)
				{
					if (!_DisabledForeColor.IsEmpty)
						base.ForeColor = _DisabledForeColor;
					else
						base.ForeColor = _NormalForeColor;
				}
				else
				{
					this.ForeColor = value;
				}

				this.Refresh();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public Color DownForeColor
		{
			get
			{
				return _DownForeColor;
			}
			set
			{
				_DownForeColor = value;
				this.Refresh();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public Color HoverForeColor
		{
			get
			{
				return _HoverForeColor;
			}
			set
			{
				_HoverForeColor = value;
				this.Refresh();
			}
		}
		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color DisabledForeColor
		{
			get
			{
				return _DisabledForeColor;
			}
			set
			{
				_DisabledForeColor = value;
				this.Refresh();
			}
		}
		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
		/// <summary>
		/// Hides rather than overrides Control.Enabled, so code that sets Enabled through a Control
		/// or PictureBox reference skips the restyling below.
		/// </summary>
		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				// Disabled: each look falls back to the normal one when no disabled value is set,
				// except image and icon, which are left as they are.
				if (!Enabled)
				{
					if (!_DisabledForeColor.IsEmpty)
						base.ForeColor = _DisabledForeColor;
					else
						base.ForeColor = _NormalForeColor;
					if (_DisabledFont != null)
						base.Font = _DisabledFont;
					else
						base.Font = _NormalFont;
					if (_DisabledImage != null)
						base.Image = _DisabledImage;
					this.m_CurrentState = eCurrentState.Disable;
					if (m_DisabledIcon != null)
					{
						m_Icon = m_DisabledIcon;
					}
				}
				else
				{
					// Re-enabled: restore the look for whichever state the flags say the control
					// is in, checking down before hover.
					if (down)
					{
						if (!_DownForeColor.IsEmpty)
							base.ForeColor = _DownForeColor;
						else
							base.ForeColor = _NormalForeColor;
						if (_DownFont != null)
							base.Font = _DownFont;
						else
							base.Font = _NormalFont;
						// Comparing first avoids assigning the same image again on every call.
						if (_DownImage != null && Image != _DownImage)
							Image = _DownImage;
						this.m_CurrentState = eCurrentState.Down;
						if (m_DownIcon != null && m_Icon != m_DownIcon)
						{
							m_Icon = m_DownIcon;
						}
					}
					else if (hover)
					{
						if (!_HoverForeColor.IsEmpty)
							base.ForeColor = _HoverForeColor;
						else
							base.ForeColor = _NormalForeColor;
						if (_HoverFont != null)
							base.Font = _HoverFont;
						else
							base.Font = _NormalFont;
						if (_HoverImage != null)
							Image = _HoverImage;
						else
							Image = _NormalImage;
						this.m_CurrentState = eCurrentState.Hover;
						if (m_HoverIcon != null)
						{
							m_Icon = m_HoverIcon;
						}
						else
						{
							m_Icon = m_NormalIcon;
						}
					}
					else
					{
						base.ForeColor = _NormalForeColor;
						if (_NormalFont != null)
							base.Font = _NormalFont;
						if (_NormalImage != null)
							Image = _NormalImage;
						this.m_CurrentState = eCurrentState.Normal;
						if (m_NormalIcon != null)
						{
							m_Icon = m_NormalIcon;
						}
					}
				}
			}
		}
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font NormalFont
		{
			get
			{
				return _NormalFont;
			}
			// Also applies the font immediately whatever the current state, since base.Font is
			// what OnPaint draws with.
			set
			{
				_NormalFont = value;
				base.Font = _NormalFont;
				this.Refresh();
			}
		}
		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font DownFont
		{
			get
			{
				return _DownFont;
			}
			set
			{
				_DownFont = value;
				this.Refresh();
			}
		}
		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font HoverFont
		{
			get
			{
				return _HoverFont;
			}
			set
			{
				_HoverFont = value;
				this.Refresh();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public Font DisabledFont
		{
			get
			{
				return _DisabledFont;
			}
			set
			{
				_DisabledFont = value;
				this.Refresh();
			}
		}
		/// <summary>
		/// Hidden from the designer because the state handlers overwrite it on every state change.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Image Image
		{
			get
			{
				return base.Image;
			}
			set
			{
				base.Image = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public new ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout;
			}
			set
			{
				base.BackgroundImageLayout = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public new Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}
		private bool m_DecreaseFontSizeAccordingToContent = true;
		[Description("if this property is true then the control will resize the font to accomondate the content by default it's value is set to true")]
		public bool DecreaseFontSizeAccordingToContent
		{
			get
			{
				return m_DecreaseFontSizeAccordingToContent;
			}
			set
			{
				m_DecreaseFontSizeAccordingToContent = value;
			}
		}

		[Description("Minimum font size beyond which font will not reduce when DecreaseFontSizeAccordingToContent is true. This should be less then the main font size. it is upto the user to check this. Unit of this font is same as the unit of main font.")]
		public float MinimumFontSize
		{
			get
			{
				return fMinFontSize;
			}
			// Values below 1 are stored as 1, the same floor the shrink loop in OnPaint stops at.
			set
			{
				if (value < 1)
				{
					fMinFontSize = 1;
				}
				else
				{
					fMinFontSize = value;
				}
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool WaitOnLoad
		{
			get
			{
				return base.WaitOnLoad;
			}
			set
			{
				base.WaitOnLoad = value;
			}
		}
		public new PictureBoxSizeMode SizeMode
		{
			get
			{
				return base.SizeMode;
			}
			set
			{
				base.SizeMode = value;
			}
		}
		public new BorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}
		public DialogResult DialogResult
		{
			get
			{
				return _DialogResult;
			}
			set
			{
				this._DialogResult = value;
			}
		}
		public void NotifyDefault(bool value)
		{
			isDefault = value;
		}
		/// <summary>
		/// Calls base.OnClick directly, so it skips the botherButton check in this class's OnClick
		/// and raises Click rather than RightClick.
		/// </summary>
		public void PerformClick()
		{
			base.OnClick(EventArgs.Empty);
		}

		#endregion

		#region " Events "

		/// <summary>
		/// Runs on every pointer move: a held press keeps the down look, otherwise the hover look
		/// is applied, and the hover image and icon fall back to the normal ones.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			hover = true;
			if (down)
			{
				if (!_DownForeColor.IsEmpty)
					base.ForeColor = _DownForeColor;
				else
					base.ForeColor = _NormalForeColor;
				if (_DownFont != null)
					base.Font = _DownFont;
				else
					base.Font = _NormalFont;
				if (_DownImage != null && Image != _DownImage)
					Image = _DownImage;
				this.m_CurrentState = eCurrentState.Down;
				if (m_DownIcon != null && m_Icon != m_DownIcon)
				{
					m_Icon = m_DownIcon;
				}
			}
			else
			{
				if (!_HoverForeColor.IsEmpty)
					base.ForeColor = _HoverForeColor;
				else
					base.ForeColor = _NormalForeColor;
				if (_HoverFont != null)
					base.Font = _HoverFont;
				else
					base.Font = _NormalFont;
				if (_HoverImage != null)
					Image = _HoverImage;
				else
					Image = _NormalImage;
				this.m_CurrentState = eCurrentState.Hover;
				if (m_HoverIcon != null)
				{
					m_Icon = m_HoverIcon;
				}
				else
				{
					m_Icon = m_NormalIcon;
				}
			}
			base.OnMouseMove(e);
		}
		/// <summary>
		/// Resets to the normal look and state without checking down or Enabled.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			hover = false;
			base.Font = _NormalFont;
			base.ForeColor = _NormalForeColor;
			Image = _NormalImage;
			this.m_CurrentState = eCurrentState.Normal;
			m_Icon = m_NormalIcon;
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{

			// e is null when the keyboard path calls this method; then botherButton keeps its
			// current value.
			if (e != null)
			{
				if (e.Button != System.Windows.Forms.MouseButtons.Left)
				{
					botherButton = true;
				}
			}
			// Presses with a non-left button leave the look unchanged and only mark the press for
			// OnClick.
			if (!botherButton)
			{
				this.Focus();
				// Resets the flags and restyles first, so the down look below always starts from a
				// known state. Because OnMouseUp ends with base.OnMouseUp, MouseUp handlers also
				// run here, with null for the event data.
				OnMouseUp(null);
				{

					down = true;
					if (!_DownForeColor.IsEmpty)
						base.ForeColor = _DownForeColor;
					else
						base.ForeColor = _NormalForeColor;
					if (_DownFont != null)
						base.Font = _DownFont;
					else
						base.Font = _NormalFont;
					if (_DownImage != null)
						Image = _DownImage;
					this.m_CurrentState = eCurrentState.Down;
					if (m_DownIcon != null)
					{
						m_Icon = m_DownIcon;
					}
				}
			}

			base.OnMouseDown(e);
		}

		/// <summary>
		/// Ends any press: clears down and botherButton, then restyles for hover, normal or
		/// disabled. It is called directly with null by OnMouseDown, the key handling and
		/// OnLostFocus.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			down = false;
			botherButton = false;
			// Reads this class's Enabled, which returns base.Enabled.
			if (this.Enabled)
			{
				if (hover)
				{
					if (!_HoverForeColor.IsEmpty)
						base.ForeColor = _HoverForeColor;
					else
						base.ForeColor = _NormalForeColor;
					if (_HoverFont != null)
						base.Font = _HoverFont;
					else
						base.Font = _NormalFont;
					if (_HoverImage != null)
						Image = _HoverImage;
					else
						Image = _NormalImage;
					this.m_CurrentState = eCurrentState.Hover;
					if (m_HoverIcon != null)
					{
						m_Icon = m_HoverIcon;
					}
					else
					{
						m_Icon = m_NormalIcon;
					}
				}
				else
				{
					base.ForeColor = _NormalForeColor;
					if (_NormalFont != null)
						base.Font = _NormalFont;
					Image = _NormalImage;
					this.m_CurrentState = eCurrentState.Normal;
					m_Icon = m_NormalIcon;
				}
			}
			else
			{
				if (!_DisabledForeColor.IsEmpty)
					base.ForeColor = _DisabledForeColor;
				else
					base.ForeColor = _NormalForeColor;
				if (_DisabledFont != null)
					base.Font = _DisabledFont;
				else
					base.Font = _NormalFont;
				if (_DisabledImage != null)
					Image = _DisabledImage;
				else
					Image = _NormalImage;
				this.m_CurrentState = eCurrentState.Disable;
				if (m_DisabledIcon != null)
				{
					m_Icon = m_DisabledIcon;
				}
				else
				{
					m_Icon = m_NormalIcon;
				}
			}
			base.OnMouseUp(e);
		}
		/// <summary>
		/// Handles key messages before normal dispatch: message 256 starts a Space press or clicks
		/// on Enter, and message 257 releases a Space press.
		/// </summary>
		public override bool PreProcessMessage(ref Message msg)
		{

			// The existing comments mark this branch as key release; it only acts while a Space
			// press is being held.
			if (msg.Msg == 257)
			{
				if (holdingSpace)
				{
					//'space bar up
					if (((int)msg.WParam) == ((int)Keys.Space))
					{
						// Restores the look first, then raises Click, so handlers see the released
						// button.
						OnMouseUp(null);
						PerformClick();

						//' escape key
					}
					else if ((((int)msg.WParam) == ((int)Keys.Escape)) || (((int)msg.WParam) == ((int)Keys.Tab)))
					{
						// Escape or Tab cancels the held press: the look is restored and no click
						// is raised.
						holdingSpace = false;
						OnMouseUp(null);
					}
				}


				// Both message numbers return true for any key, so base processing never sees
				// them; other keys therefore get no default handling here.
				return true;

				//' space bar
			}
			else if (msg.Msg == 256)
			{
				if ((((int)msg.WParam) == ((int)Keys.Space)))
				{
					holdingSpace = true;
					// Reuses the mouse press path with null, so keyboard and mouse presses look
					// the same.
					OnMouseDown(null);

					//' enter key
				}
				else if ((((int)msg.WParam) == ((int)Keys.Enter)))
				{
					PerformClick();

				}

				return true;

			}
			else
			{
				return base.PreProcessMessage(ref msg);
			}
		}
		/// <summary>
		/// Losing focus cancels a held Space press and restores the look, so the button cannot stay
		/// drawn as pressed.
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			this.holdingSpace = false;
			this.OnMouseUp(null);
			base.OnLostFocus(e);
		}

		#endregion

		#region " Constructor "

		/// <summary>
		/// Double buffering with AllPaintingInWmPaint keeps the layered strip, text and icon
		/// drawing from flickering on the frequent Refresh calls.
		/// </summary>
		public cMRStyleButton()
		{
			this.DoubleBuffered = true;

			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

		}

		#endregion


		#region " Methods "


		/// <summary>
		/// Copies the whole image into a new Bitmap and clones the requested rectangle from it; the
		/// rectangle must lie inside the image or Clone throws.
		/// </summary>
		private static Image cropImage(Image img, Rectangle cropArea)
		{
			Bitmap bmpImage = new Bitmap(img);
			Bitmap bmpCrop = bmpImage.Clone(cropArea, bmpImage.PixelFormat);

			return (Image)(bmpCrop);
		}

		/// <summary>
		/// Draws in layers: the base PictureBox Image, then the strip frame for m_CurrentState,
		/// then the text, then the icon on top.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Set before any drawing so the DrawString call below uses grid-fitted ClearType text.
			pe.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

			base.OnPaint(pe);
			// All three strips must be set, otherwise no strip is drawn and only the base image
			// shows under the text.
			if (m_ThreePartImage)
			{
				//"if three part image is true then i'll paint the button in three part
				if ((m_LeftImage != null) & (m_MiddleImage != null) & (m_RightImage != null))
				{
					ImageAttributes imgAttrib = new ImageAttributes();
					imgAttrib.SetWrapMode(WrapMode.Tile);
					// Frame count sets how the strip width is split; integer division drops any
					// remainder, so strips should be an exact multiple of the frame count.
					int numberOfStates = 3;
					if (m_ImageContainsDisableImage)
					{
						numberOfStates = 4;
					}
					int leftWidth = m_LeftImage.Width / numberOfStates;
					int rightWidth = m_RightImage.Width / numberOfStates;
					int middleWidth = m_MiddleImage.Width / numberOfStates;
					// The middle frame fills whatever the end caps leave. Example: Width 120, left
					// strip 30 px and right strip 30 px with 3 frames give caps of 10 px each, so
					// the middle becomes 100 px wide.
					int middleNewWidth = this.Width - (leftWidth + rightWidth);
					int currentState = (int)m_CurrentState;
					// With only 3 frames, Disable (3) would point past the strip, so the normal
					// frame 0 is used instead.
					if (m_CurrentState == eCurrentState.Disable)
					{
						if (m_ImageContainsDisableImage == false)
						{
							currentState = 0;
						}
					}

					// Source x of the frame. Example: Hover is 2, so with a 10 px cap frame the
					// left cap is read from x = 20.
					int sourceLeft = currentState * leftWidth;
					int sourceMiddle = currentState * middleWidth;
					int sourceRight = currentState * rightWidth;
					// The middle frame is copied out first because it is drawn at a different
					// width from its source.
					Image croppedMiddle = cropImage(m_MiddleImage, new Rectangle(sourceMiddle, 0, middleWidth, m_MiddleImage.Height));
					pe.Graphics.DrawImage(m_LeftImage, new Rectangle(0, 0, leftWidth, m_LeftImage.Height), sourceLeft, 0, leftWidth, m_LeftImage.Height, GraphicsUnit.Pixel);
					// Drawn at the strip's own height from the top, not at the control's height;
					// the tile wrap mode is used only for the middle.
					pe.Graphics.DrawImage(croppedMiddle, new Rectangle(leftWidth, 0, middleNewWidth, m_MiddleImage.Height), sourceMiddle, 0, middleWidth, m_MiddleImage.Height, GraphicsUnit.Pixel, imgAttrib);

					pe.Graphics.DrawImage(m_RightImage, new Rectangle(leftWidth + middleNewWidth, 0, rightWidth, m_RightImage.Height), sourceRight, 0, rightWidth, m_RightImage.Height, GraphicsUnit.Pixel);
				}
			}
			else
			{
				if (m_MiddleImage != null)
				{
					// Clearing wipes what base.OnPaint drew, so in single-image mode only the
					// middle frame shows as the background.
					pe.Graphics.Clear(Color.Red);
					ImageAttributes imgAttrib = new ImageAttributes();
					imgAttrib.SetWrapMode(WrapMode.Tile);
					int numberOfStates = 3;//this is compulsory.
					if (m_ImageContainsDisableImage)
					{
						numberOfStates = 4;
					}

					int currentWidth = this.Width;
					// Same frame selection as above, with the one frame scaled across the whole
					// control width.
					int MiddleWidth = m_MiddleImage.Width / numberOfStates;
					// calculating current state
					int currentState = (int)m_CurrentState;
					if (m_CurrentState == eCurrentState.Disable)
					{
						if (m_ImageContainsDisableImage == false)
						{
							currentState = 0;
						}
					}
					int sourceMiddle = currentState * MiddleWidth;
					Image croppedMiddle = cropImage(m_MiddleImage, new Rectangle(sourceMiddle, 0, MiddleWidth, m_MiddleImage.Height));
					pe.Graphics.DrawImage(croppedMiddle, new Rectangle(0, 0, currentWidth, m_MiddleImage.Height), sourceMiddle, 0, MiddleWidth, m_MiddleImage.Height, GraphicsUnit.Pixel, imgAttrib);

				}
			}


			// Text is drawn only when it is non-empty and a font is set.
			if (!string.IsNullOrEmpty(this.Text))
			{
				if (pe != null)
				{
					if (base.Font != null)
					{
						SolidBrush t_solidbrush = new SolidBrush(base.ForeColor);
						SizeF sizeof_string = pe.Graphics.MeasureString(base.Text, base.Font);
						PointF point_of_Text;
						point_of_Text = new PointF();
						// Font shrinking is skipped in the designer, so the designer keeps showing
						// the font as set.
						if (!this.DesignMode)
						{
							if (m_DecreaseFontSizeAccordingToContent)
							{
								// Width available to the text; a fixed left offset reduces it by
								// that amount.
								float controlwidth = this.Width;
								if (m_UseTextLeft == true)
									controlwidth = controlwidth - m_TextLeft;
								// Measures first at the minimum size to see whether shrinking can
								// make the text fit at all.
								Font minimumfont = new Font(Font.FontFamily, fMinFontSize, Font.Style, Font.Unit);
								sizeof_string = pe.Graphics.MeasureString(base.Text, minimumfont);
								if (sizeof_string.Width <= controlwidth)
								{
									sizeof_string = pe.Graphics.MeasureString(base.Text, base.Font);
									// A size different from the last one this method set means the
									// font was replaced since the last paint (for example by a
									// state change), so the new size becomes the starting point.
									if (Font.Size != fCurrentFontSize)
									{
										fBaseFontSize = Font.Size;
									}
									float fbasefontsize = fBaseFontSize;
									// Steps down 1 unit at a time from the base size until the
									// text fits or the size reaches 1. Example: base 12 and text
									// 130 px wide in a 100 px control tries 11, 10 and so on until
									// the measured width is at most 100.
									while (sizeof_string.Width > controlwidth)
									{
										fbasefontsize -= 1;
										if (fbasefontsize <= 1)
										{
											break;
										}
										else
										{
											base.Font = new Font(Font.FontFamily, fbasefontsize, Font.Style, Font.Unit);
											sizeof_string = pe.Graphics.MeasureString(base.Text, base.Font);
										}
									}
								}
								else
								{
									// Too wide even at the minimum size: settle on the minimum and
									// let the text overflow.
									this.Font = minimumfont;
								}
								// Remember the size left behind so the next paint can tell whether
								// the font was replaced.
								fCurrentFontSize = Font.Size;
							}
						}

						if (m_UseTextTop == true)
						{
							point_of_Text.Y = m_TextTop;
						}
						else
						{
							// Centers vertically; Height / 2 is integer division. Example: Height
							// 25, text 15 high gives 12 - 7.5 = 4.5.
							point_of_Text.Y = this.Height / 2 - sizeof_string.Height / 2;
						}
						if (m_UseTextLeft == true)
						{
							point_of_Text.X = m_TextLeft;
						}
						else
						{
							point_of_Text.X = this.Width / 2 - sizeof_string.Width / 2;
						}
						// Pressed text is offset by the down shifts, whether the position was
						// centered or fixed.
						if (down == true)
						{
							point_of_Text.X += m_DownShiftToRight;
							point_of_Text.Y += m_DownShiftToBottom;
						}
						pe.Graphics.DrawString(base.Text, base.Font, t_solidbrush, point_of_Text);

					}
				}

			}
			if (pe != null)
			{
				if (m_Icon != null)
				{
					PointF iconpoint;
					iconpoint = new PointF();
					if (m_UseIconTop)
					{
						iconpoint.Y = m_IconTop;
					}
					else
					{
						// Centers with integer division on both sides. Example: Height 25, icon 16
						// high gives 12 - 8 = 4.
						iconpoint.Y = this.Height / 2 - m_Icon.Height / 2;
					}
					if (m_UseIconLeft)
					{
						iconpoint.X = m_IconLeft;
					}
					else
					{
						iconpoint.X = this.Width / 2 - m_Icon.Width / 2;
					}
					// Drawn last at its natural size, so the icon covers any text under it.
					pe.Graphics.DrawImage(m_Icon, new RectangleF(iconpoint.X, iconpoint.Y, m_Icon.Width, m_Icon.Height));
				}
			}

		}

		#endregion

		#region " Events "

		/// <summary>
		/// Repaints at once so the new text and any font shrinking show before the TextChanged
		/// handlers run.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			this.Refresh();
			base.OnTextChanged(e);
		}
		#endregion

		/// <summary>
		/// Raised instead of Click when the press was made with a non-left mouse button.
		/// </summary>
		public event delRightClick RightClick;
		/// <summary>
		/// WinForms raises Click before MouseUp, so the botherButton set in OnMouseDown is still
		/// set here and is cleared afterwards by OnMouseUp.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if (!botherButton)
			{
				base.OnClick(e);
			}
			else
			{
				if (this.RightClick != null)
				{
					RightClick(this, e);
				}
			}
		}
	}

}
