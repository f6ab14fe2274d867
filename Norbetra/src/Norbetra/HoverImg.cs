/*
 * Shows a picture box that paints one of several images, chosen by a display type (1 uses Image
 * and ImageOnHover, 2 uses Image2 and Image2OnHover) and a state (0 normal, 1 hovered, 2
 * disabled). Mouse enter and leave and EnabledChanged only record the new state through ReDisp,
 * which queues a repaint. OnPaint then draws the chosen image itself at its native size from the
 * top-left corner. A disabled control with no ImageOnDisable falls back to a grayed copy of Image
 * or Image2.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norbetra
{
	/// <summary>
	/// イメージが見えるのはImageType=1又は=2の時のみ。<br/>
	/// </summary>
	[DefaultEvent("MouseDown")]
	public class HoverImg : PictureBox
	{
		public HoverImg()
		{
			InitializeComponent();
			this.m_State = 0;

			// Setting the redeclared SizeMode and Margin here matches their DefaultValue
			// attributes, so the designer treats AutoSize and zero padding as defaults and doesn't
			// write them out.
			SizeMode = PictureBoxSizeMode.AutoSize;
			this.Margin = new Padding(0);
			EnabledChanged += new EventHandler(HoverImg_EnabledChanged);
		}

		void HoverImg_EnabledChanged(object sender, EventArgs e)
		{
			// Disabling switches to state 2 only when a disable image exists; otherwise the state
			// is kept and OnPaint takes the grayed path because Enabled is false and
			// ImageOnDisable is null.
			if (!Enabled && mImageOnDisable != null)
			{
				this.ReDisp(2);
			}
			else if (this.m_State == 2)
			{
				ReDisp(0);
			}
			// Refresh repaints at once instead of waiting for the paint queued by ReDisp.
			Refresh();
		}

		[DefaultValue(typeof(System.Windows.Forms.PictureBoxSizeMode), "AutoSize")]
		public new System.Windows.Forms.PictureBoxSizeMode SizeMode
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

		[DefaultValue(typeof(System.Windows.Forms.Padding), "0")]
		public new Padding Margin
		{
			get
			{
				return base.Margin;
			}
			set
			{
				base.Margin = value;
			}
		}

		public new System.Drawing.Image Image
		{
			get
			{
				return base.Image;
			}
			set
			{
				base.Image = value;
				if (!this.m_ImageChange)
				{
					this.mImageBackUp = value;
				}
			}
		}

		Image mImageBackUp;

		Image mImageOnHover;
		Image mImage2;
		Image mImage2OnHover;

		Image mImageOnDisable;



		int m_ImageType=1;
		/// <summary>
		/// 表示タイプ 1=通常イメージを使ってマウスオーバーで切り替え
		///            2=Image2を使ってマウスオーバーでImage2OnHoverに切り替え
		/// </summary>
		[Category("表示")]
		[Browsable(true)]
		[Description("表示するイメージ番号。")]
		public int ImageTypeNo
		{
			get
			{
				return m_ImageType;
			}
			set
			{
				m_ImageType = value;
				// Keeps the current state and repaints, so a type change while hovered shows the
				// new type's hover image.
				ReDisp(m_State);
			}
		}

		/// <summary>
		/// ホバー時表示イメージ
		/// </summary>
		[Category("表示")]
		[Browsable(true)]
		[Description("ホバー時に表示されるイメージ。")]
		public Image ImageOnHover
		{
			get { return this.mImageOnHover; }
			set { this.mImageOnHover = value; }
		}

		/// <summary>
		/// ホバー時表示イメージ Image2使用時
		/// </summary>
		[Category("表示")]
		[Browsable(true)]
		[Description("ホバー時に表示されるイメージ(ImageType=2の場合)。")]
		public Image Image2OnHover
		{
			get { return this.mImage2OnHover; }
			set { this.mImage2OnHover = value; }
		}

		/// <summary>
		/// 表示イメージ Image2使用時(ホバー時以外)
		/// </summary>
		[Category("表示")]
		[Browsable(true)]
		[Description("表示されるイメージ(ImageType=2の場合)。")]
		public Image Image2
		{
			get { return this.mImage2; }
			set { this.mImage2 = value; }
		}

		/// <summary>
		/// 無効時表示イメージ
		/// </summary>
		[Category("表示")]
		[Browsable(true)]
		[Description("無効化時に表示されるイメージ。")]
		public Image ImageOnDisable
		{
			get { return this.mImageOnDisable; }
			set { this.mImageOnDisable = value; }
		}


		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// The hover state is entered only when ImageOnHover is set, even when the display type
			// is 2.
			if (mImageOnHover == null)
			{
				return;
			}
			ReDisp(1);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (this.m_State == 0)
			{
				return;
			}
			ReDisp(0);
		}

		/// <summary>
		/// Display state read by OnPaint: 0 normal, 1 hovered, 2 disabled with ImageOnDisable.
		/// </summary>
		int m_State;



		bool m_ImageChange;



		void ReDisp(int vState)
		{
			this.m_State = vState;
			// Invalidate only queues a paint; the image is chosen later in OnPaint from this
			// state.
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// For example, type 2 in state 1 draws Image2OnHover at (0,0). In state 2 neither
			// inner switch matches, so only the disable image is drawn. base.OnPaint, which raises
			// Paint, runs only when the chosen image is null.
			if (Enabled || mImageOnDisable != null)
			{
				Graphics g = pe.Graphics;
				switch (m_ImageType)
				{
					case 1:
						switch (m_State)
						{
							case 0:
								if (this.Image == null)
								{
									base.OnPaint(pe);
									return;
								}
								g.DrawImage(this.Image, 0, 0, Image.Width, Image.Height);
								break;
							case 1:
								if (mImageOnHover == null)
								{
									base.OnPaint(pe);
									return;
								}
								g.DrawImage(mImageOnHover, 0, 0, mImageOnHover.Width, mImageOnHover.Height);
								break;
						}
						break;
					case 2:
						switch (m_State)
						{
							case 0:
								if (mImage2 == null)
								{
									base.OnPaint(pe);
									return;
								}
								g.DrawImage(mImage2, 0, 0, mImage2.Width, mImage2.Height);
								break;
							case 1:
								if (mImage2OnHover == null)
								{
									base.OnPaint(pe);
									return;
								}
								g.DrawImage(mImage2OnHover, 0, 0, mImage2OnHover.Width, mImage2OnHover.Height);
								break;
						}
						break;
				}
				if (m_State == 2)
				{
					g.DrawImage(mImageOnDisable, 0, 0, mImageOnDisable.Width, mImageOnDisable.Height);
				}
				return;
			}
			// Disabled without a disable image: the normal image of the current type is drawn
			// grayed over BackColor.
			Image vImage = m_ImageType == 2 ? mImage2 : this.Image;
			if (vImage == null)
			{
				base.OnPaint(pe);
				return;
			}
			ControlPaint.DrawImageDisabled(pe.Graphics, vImage, 0, 0, this.BackColor);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		private System.ComponentModel.IContainer components = null;
	}
}
