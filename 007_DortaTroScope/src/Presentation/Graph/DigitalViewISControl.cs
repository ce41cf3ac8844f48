/*
 * Paints a scrollable table of ignition readings on a Windows Forms control: one row per cylinder,
 * with min, max and actual columns for firing value, spark value and burn time. Callers inject
 * settings, colors and a list of readings through setters; the settings and readings setters
 * invalidate the control. On each paint the control first fixes the visible band and the column
 * width, and every later drawing step reads those. For waste-spark ignition a second block of
 * companion-cylinder rows, with its own header row, is drawn below the first block. After drawing,
 * it asks the playback commands for another digital update.
 */
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Resources = Dortatro.Scope.Common.Library.Resource_Files.Resource_EN;
using Dortatro.Scope.Presentation.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation.Graph
{
	public class DigitalViewISControl : UserControl, IDigitalISControl
	{
		private const float LargeLineThickness = 2f;

		private const float SmallLineThickness = 1f;

		/// <summary>
		/// Row height as a fraction of the control height; every row position is a multiple of
		/// this. At a height of 400 a row is 20 pixels.
		/// </summary>
		private const float TextHeightPercentage = 0.05f;

		/// <summary>
		/// Dashes is shown for NaN, UpArrows for positive infinity and DownArrows for negative
		/// infinity. This lets a missing or out-of-range reading appear as text instead of a
		/// number.
		/// </summary>
		private const string Dashes = "-----";

		private const string UpArrows = "^^^^^";

		private const string DownArrows = "vvvvv";

		private IScopeBusinessSettingsCommands settingsCommands;

		private IScopePresentationPlaybackCommands playbackCommands;

		private ScopeSettings scopeSettings;

		private ColorSettings colorSettings;

		/// <summary>
		/// Trace whose readings fill the first block of rows. It is set only when ScopeSettings is
		/// assigned on module hardware, and it stays null otherwise. While it is null,
		/// DrawDigitalValues draws no values at all.
		/// </summary>
		private TraceId displayOnlyTraceId;

		/// <summary>
		/// Flags that DrawBorderLines tests one at a time. By default the right edge has no border.
		/// </summary>
		private DigitalBorderIS digitalBorder = (DigitalBorderIS.Left | DigitalBorderIS.Top | DigitalBorderIS.Bottom);

		/// <summary>
		/// Written by DrawDataLayout on each paint and read by the header, title and value drawing
		/// that follow, so DrawDataLayout must run before them.
		/// </summary>
		private float colWidth;

		private Font fontRegularText = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);

		private Font fontActualData = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);

		private Font fontHeaderTitle = new Font("Arial", 16f, FontStyle.Regular, GraphicsUnit.Pixel);

		private Font fontHeaderText = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);

		private Font fontHeaderTextBold = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel);

		private string firingHeaderTitle = string.Empty;

		private string sparkHeaderTitle = string.Empty;

		private string burnHeaderTitle = string.Empty;

		private string minHeaderText = string.Empty;

		private string maxHeaderText = string.Empty;

		private string actualHeaderText = string.Empty;

		private string powerHeaderText = string.Empty;

		private string wasteHeaderText = string.Empty;

		/// <summary>
		/// upperLimit and lowerLimit are set at the start of OnPaint to 8% and 98% of the height. A
		/// scrolled row is drawn only when its top edge lies between them.
		/// </summary>
		private float upperLimit;

		private float lowerLimit;

		/// <summary>
		/// Latest readings. Entries are split between the two blocks by comparing their TraceId
		/// with displayOnlyTraceId.
		/// </summary>
		private IgnitionDigitalValueList ignitionDataUpdateList;

		private VScrollBar verticalScrollBar;

		private IContainer components;

		public IScopeBusinessSettingsCommands SettingsCommands
		{
			set
			{
				settingsCommands = value;
			}
		}

		public IScopePresentationPlaybackCommands PlaybackCommands
		{
			set
			{
				playbackCommands = value;
			}
		}

		/// <summary>
		/// Painting reads scopeSettings.Ignition and colorSettings without null checks in several
		/// places. Both setters must therefore run before the control is first painted.
		/// </summary>
		public ScopeSettings ScopeSettings
		{
			set
			{
				scopeSettings = value;
				// On module hardware the first enabled trace of the first two wins. If neither is
				// enabled, displayOnlyTraceId keeps its earlier value.
				if (scopeSettings.IsModuleHardwareType())
				{
					if (scopeSettings.Traces[0].Enabled.Value)
					{
						displayOnlyTraceId = new TraceId(scopeSettings.Traces[0].Id.Value);
					}
					else if (scopeSettings.Traces[1].Enabled.Value)
					{
						displayOnlyTraceId = new TraceId(scopeSettings.Traces[1].Id.Value);
					}
				}
				// Resets the scroll position to 0 and resizes the scroll range to the new cylinder
				// count before the repaint.
				SetupScrollbar();
				Invalidate();
			}
		}

		/// <summary>
		/// Replacing the list triggers a repaint. The list is read only while painting.
		/// </summary>
		public IgnitionDigitalValueList IgnitionDigitalUpdateList
		{
			set
			{
				ignitionDataUpdateList = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Exposes the control itself so callers holding only the interface can place it in a form.
		/// </summary>
		public Control Control => this;

		/// <summary>
		/// Also sets BackColor, so the plot background follows the color settings while borders and
		/// text use the Border color.
		/// </summary>
		public ColorSettings ColorSettings
		{
			set
			{
				colorSettings = value;
				BackColor = colorSettings.BackgroundPlot;
			}
		}

		public DigitalBorderIS DigitalBorder
		{
			set
			{
				digitalBorder = value;
			}
		}

		/// <summary>
		/// Rows and columns are sized from Width and Height during each paint. ResizeRedraw makes a
		/// resize repaint the whole table. The other three styles have the control paint itself in
		/// one double-buffered pass.
		/// </summary>
		public DigitalViewISControl()
		{
			InitializeComponent();
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			firingHeaderTitle = Resources.DigitalViewISControl_FiringHeaderTitle;
			sparkHeaderTitle = Resources.DigitalViewISControl_SparkHeaderTitle;
			burnHeaderTitle = Resources.DigitalViewISControl_BurnHeaderTitle;
			minHeaderText = Resources.DigitalViewISControl_MinHeaderText;
			maxHeaderText = Resources.DigitalViewISControl_MaxHeaderText;
			actualHeaderText = Resources.DigitalViewISControl_ActualHeaderText;
			powerHeaderText = Resources.DigitalViewISControl_PowerHeaderText;
			wasteHeaderText = Resources.DigitalViewISControl_WasteHeaderText;
			// The bar stays hidden until SetupScrollbar decides it is needed. Its size and
			// position are set on every paint.
			verticalScrollBar = new VScrollBar();
			verticalScrollBar.Visible = false;
			Controls.Add(verticalScrollBar);
			verticalScrollBar.Scroll += VScrollBarHandler;
			MouseWheel += MouseWheelHandler;
		}

		/// <summary>
		/// Moves one row per wheel event whatever the size of Delta, and clamps the result to
		/// 0..Maximum. The wheel changes Value even while the bar is hidden.
		/// </summary>
		protected void MouseWheelHandler(object sender, MouseEventArgs e)
		{
			int newValue = 0;
			// A positive Delta scrolls up by lowering Value. Zero or a negative Delta scrolls
			// down.
			if (e.Delta > 0)
			{
				newValue = verticalScrollBar.Value - 1;
				if (newValue >= 0)
				{
					verticalScrollBar.Value = newValue;
				}
				else
				{
					verticalScrollBar.Value = 0;
				}
			}
			else
			{
				newValue = verticalScrollBar.Value + 1;
				// The wheel can reach Maximum itself. A dragged Windows Forms scroll bar stops at
				// Maximum - LargeChange + 1. With 8 cylinders, Maximum is 10: dragging stops at 6,
				// but the wheel goes on to 10.
				if (newValue <= verticalScrollBar.Maximum)
				{
					verticalScrollBar.Value = newValue;
				}
				else
				{
					verticalScrollBar.Value = verticalScrollBar.Maximum;
				}
			}
			Invalidate();
		}

		/// <summary>
		/// Runs from the Paint event wired in InitializeComponent. The limits are recomputed first
		/// because every later step compares row positions against them.
		/// </summary>
		private void OnPaint(object sender, PaintEventArgs e)
		{
			// Example: Height 400 gives lowerLimit 392 and upperLimit 32. The top 32 pixels hold
			// the fixed titles, and rows scroll in the band below.
			lowerLimit = 0.98f * base.Height;
			upperLimit = 0.08f * base.Height;
			if (verticalScrollBar != null)
			{
				// The bar fills exactly the scrolling band at the right edge. Its height is 360
				// pixels at Height 400.
				verticalScrollBar.Size = new Size(verticalScrollBar.Width, (int)(lowerLimit - upperLimit));
				verticalScrollBar.Location = new Point(base.Width - verticalScrollBar.Width, (int)upperLimit);
			}
			// Order matters: DrawDataLayout computes colWidth, and the headers, titles, numbers
			// and values drawn after it use that width.
			DrawBorderLines(e.Graphics);
			DrawDataLayout(e.Graphics);
			DrawColumnHeaderText(e.Graphics);
			DrawColumnHeaderTitles(e.Graphics);
			DrawCylinderNumbers(e.Graphics);
			DrawDigitalValues(e.Graphics);
			// The update is requested after every paint. If the response sets
			// IgnitionDigitalUpdateList, that setter invalidates the control again, so paints and
			// update requests can follow one another.
			if (playbackCommands != null)
			{
				playbackCommands.RequestDigitalUpdate();
			}
		}

		private void VScrollBarHandler(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Detaches the scroll and wheel handlers that the constructor subscribed.
		/// </summary>
		~DigitalViewISControl()
		{
			verticalScrollBar.Scroll -= VScrollBarHandler;
			MouseWheel -= MouseWheelHandler;
		}

		public void Clear()
		{
		}

		/// <summary>
		/// Draws each edge named in digitalBorder with a 2-pixel pen. The far edges are drawn at
		/// Width - 1 and Height - 1 so they fall inside the client area.
		/// </summary>
		private void DrawBorderLines(Graphics g)
		{
			Brush brush = new SolidBrush(colorSettings.Border);
			try
			{
				Pen pen = new Pen(brush, LargeLineThickness);
				try
				{
					if ((digitalBorder & DigitalBorderIS.Left) != 0)
					{
						g.DrawLine(pen, 0, 0, 0, base.Height - 1);
					}
					if ((digitalBorder & DigitalBorderIS.Top) != 0)
					{
						g.DrawLine(pen, 0, 0, base.Width - 1, 0);
					}
					if ((digitalBorder & DigitalBorderIS.Right) != 0)
					{
						g.DrawLine(pen, base.Width - 1, 0, base.Width - 1, base.Height - 1);
					}
					if ((digitalBorder & DigitalBorderIS.Bottom) != 0)
					{
						g.DrawLine(pen, 0, base.Height - 1, base.Width - 1, base.Height - 1);
					}
				}
				finally
				{
					if (pen != null)
					{
						pen.Dispose();
					}
				}
			}
			finally
			{
				if (brush != null)
				{
					brush.Dispose();
				}
			}
		}

		/// <summary>
		/// Draws the three fixed group titles in the top 8% band. Each title is centred over the
		/// three columns of its group, starting after the label column. The titles do not scroll.
		/// </summary>
		private void DrawColumnHeaderTitles(Graphics g)
		{
			SolidBrush solidBrush = new SolidBrush(colorSettings.Border);
			try
			{
				StringFormat stringFormat = new StringFormat();
				try
				{
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					float x = colWidth;
					float y = 0f;
					// Each title box is three columns wide and as tall as the title band. With
					// colWidth 50 and Height 400, the boxes start at x = 50, 200 and 350 and are
					// 150 by 32.
					SizeF size = new SizeF(3f * colWidth, 0.08f * base.Height);
					RectangleF layoutRectangle = new RectangleF(new PointF(x, y), size);
					g.DrawString(firingHeaderTitle, fontHeaderTitle, solidBrush, layoutRectangle, stringFormat);
					x += 3f * colWidth;
					layoutRectangle = new RectangleF(new PointF(x, y), size);
					g.DrawString(sparkHeaderTitle, fontHeaderTitle, solidBrush, layoutRectangle, stringFormat);
					x += 3f * colWidth;
					layoutRectangle = new RectangleF(new PointF(x, y), size);
					g.DrawString(burnHeaderTitle, fontHeaderTitle, solidBrush, layoutRectangle, stringFormat);
				}
				finally
				{
					if (stringFormat != null)
					{
						stringFormat.Dispose();
					}
				}
			}
			finally
			{
				if (solidBrush != null)
				{
					solidBrush.Dispose();
				}
			}
		}

		/// <summary>
		/// Draws the header row of labels: a block label followed by min, max and actual for each
		/// of the three groups. Actual labels are bold gold, or bold lime for the waste block.
		/// Labels sit at the bottom of their cells because LineAlignment is Far.
		/// </summary>
		private void DrawColumnHeaderText(Graphics g)
		{
			SolidBrush solidBrush = new SolidBrush(colorSettings.Border);
			try
			{
				SolidBrush solidBrush2 = new SolidBrush(Color.Gold);
				try
				{
					SolidBrush solidBrush3 = new SolidBrush(Color.Lime);
					try
					{
						StringFormat stringFormat = new StringFormat();
						try
						{
							stringFormat.Alignment = StringAlignment.Center;
							stringFormat.LineAlignment = StringAlignment.Far;
							float x = 0f;
							// The header row scrolls with the data. At scroll value 0 and Height
							// 400 it starts at 32, and at value 1 it moves to 12.
							float y = 0.08f * base.Height - verticalScrollBar.Value * (TextHeightPercentage * base.Height);
							SizeF size = new SizeF(colWidth, TextHeightPercentage * base.Height);
							// Only the top edge is tested, so the whole header row is either drawn
							// or skipped. At value 1 its top is 12, which is above upperLimit 32,
							// so it disappears.
							if (y <= lowerLimit && y >= upperLimit)
							{
								RectangleF layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(powerHeaderText, fontHeaderTextBold, solidBrush2, layoutRectangle, stringFormat);
								x += size.Width;
								layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(minHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
								x += size.Width;
								layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(maxHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
								x += size.Width;
								layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(actualHeaderText, fontHeaderTextBold, solidBrush2, layoutRectangle, stringFormat);
								x += size.Width;
								layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(minHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
								x += size.Width;
								layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(maxHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
								x += size.Width;
								layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(actualHeaderText, fontHeaderTextBold, solidBrush2, layoutRectangle, stringFormat);
								x += size.Width;
								layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(minHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
								x += size.Width;
								layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(maxHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
								x += size.Width;
								layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(actualHeaderText, fontHeaderTextBold, solidBrush2, layoutRectangle, stringFormat);
							}
							if (scopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
							{
								x = 0f;
								// The waste header sits below the header row and one row per
								// cylinder, N + 1 rows down. With 4 cylinders at Height 400 it
								// starts at 32 + 20 * 5 = 132.
								y = 0.08f * base.Height + TextHeightPercentage * base.Height * (scopeSettings.Ignition.NumberOfCylinders + 1u) - verticalScrollBar.Value * (TextHeightPercentage * base.Height);
								if (y <= lowerLimit && y >= upperLimit)
								{
									RectangleF layoutRectangle = new RectangleF(new PointF(x, y), size);
									g.DrawString(wasteHeaderText, fontHeaderTextBold, solidBrush3, layoutRectangle, stringFormat);
									x += size.Width;
									layoutRectangle = new RectangleF(new PointF(x, y), size);
									g.DrawString(minHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
									x += size.Width;
									layoutRectangle = new RectangleF(new PointF(x, y), size);
									g.DrawString(maxHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
									x += size.Width;
									layoutRectangle = new RectangleF(new PointF(x, y), size);
									g.DrawString(actualHeaderText, fontHeaderTextBold, solidBrush3, layoutRectangle, stringFormat);
									x += size.Width;
									layoutRectangle = new RectangleF(new PointF(x, y), size);
									g.DrawString(minHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
									x += size.Width;
									layoutRectangle = new RectangleF(new PointF(x, y), size);
									g.DrawString(maxHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
									x += size.Width;
									layoutRectangle = new RectangleF(new PointF(x, y), size);
									g.DrawString(actualHeaderText, fontHeaderTextBold, solidBrush3, layoutRectangle, stringFormat);
									x += size.Width;
									layoutRectangle = new RectangleF(new PointF(x, y), size);
									g.DrawString(minHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
									x += size.Width;
									layoutRectangle = new RectangleF(new PointF(x, y), size);
									g.DrawString(maxHeaderText, fontHeaderText, solidBrush, layoutRectangle, stringFormat);
									x += size.Width;
									layoutRectangle = new RectangleF(new PointF(x, y), size);
									g.DrawString(actualHeaderText, fontHeaderTextBold, solidBrush3, layoutRectangle, stringFormat);
								}
							}
						}
						finally
						{
							if (stringFormat != null)
							{
								stringFormat.Dispose();
							}
						}
					}
					finally
					{
						if (solidBrush3 != null)
						{
							solidBrush3.Dispose();
						}
					}
				}
				finally
				{
					if (solidBrush2 != null)
					{
						solidBrush2.Dispose();
					}
				}
			}
			finally
			{
				if (solidBrush != null)
				{
					solidBrush.Dispose();
				}
			}
		}

		/// <summary>
		/// Draws the cylinder labels in the first column. The first block uses the firing order,
		/// and the waste block uses a companion order built from it. This is the only paint step
		/// that returns early when settings or ignition are missing.
		/// </summary>
		private void DrawCylinderNumbers(Graphics g)
		{
			if (scopeSettings == null || scopeSettings.Ignition == null)
			{
				return;
			}
			// FiringOrder is split on single spaces. It must yield at least NumberOfCylinders
			// entries, because the loops below index it by cylinder.
			string[] firingOrderList = scopeSettings.Ignition.FiringOrder.Split(' ');
			string[] firingOrder = scopeSettings.Ignition.FiringOrder.Split(' ');
			string[] companionOrder = new string[firingOrder.Length];
			// For an even count, the companion list is the firing order rotated by half its
			// length. For "1 3 4 2" the half is 2, so the companion list is 4 2 1 3.
			for (int i = 0; i < firingOrder.Length; i++)
			{
				if (i < firingOrder.Length / 2)
				{
					companionOrder[i] = firingOrder[i + firingOrder.Length / 2];
				}
				else
				{
					companionOrder[i] = firingOrder[i - firingOrder.Length / 2];
				}
			}
			SolidBrush solidBrush = new SolidBrush(colorSettings.Border);
			try
			{
				StringFormat stringFormat = new StringFormat();
				try
				{
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					float x = 0f;
					// The first cylinder row is one row below the header row. At Height 400 and
					// scroll value 0 it starts at 52.
					float y = 0.08f * base.Height + TextHeightPercentage * base.Height - verticalScrollBar.Value * (TextHeightPercentage * base.Height);
					SizeF size = new SizeF(colWidth, TextHeightPercentage * base.Height);
					// y advances on every iteration, even for skipped rows, so scrolled-off rows
					// still use up their slot.
					for (int i = 0; i < (int)scopeSettings.Ignition.NumberOfCylinders; i++)
					{
						if (y <= lowerLimit && y >= upperLimit)
						{
							RectangleF layoutRectangle = new RectangleF(new PointF(x, y), size);
							g.DrawString(firingOrderList[i], fontRegularText, solidBrush, layoutRectangle, stringFormat);
						}
						y += size.Height;
					}
					// The extra step skips the waste header row. With 4 cylinders at Height 400
					// the loop ends at y = 132, and companion rows start at 152.
					if (scopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
					{
						y += size.Height;
						for (int j = 0; j < (int)scopeSettings.Ignition.NumberOfCylinders; j++)
						{
							if (y <= lowerLimit && y >= upperLimit)
							{
								RectangleF layoutRectangle = new RectangleF(new PointF(x, y), size);
								g.DrawString(companionOrder[j], fontRegularText, solidBrush, layoutRectangle, stringFormat);
							}
							y += size.Height;
						}
					}
				}
				finally
				{
					if (stringFormat != null)
					{
						stringFormat.Dispose();
					}
				}
			}
			finally
			{
				if (solidBrush != null)
				{
					solidBrush.Dispose();
				}
			}
		}

		/// <summary>
		/// Draws the horizontal limits, the ten-column grid and the separators under the header
		/// rows, and stores colWidth for the other drawing steps.
		/// </summary>
		private void DrawDataLayout(Graphics g)
		{
			Pen dottedPen = new Pen(colorSettings.Border);
			try
			{
				Pen solidPen = new Pen(colorSettings.Border);
				try
				{
					dottedPen.DashStyle = DashStyle.Dot;
					dottedPen.Width = SmallLineThickness;
					solidPen.DashStyle = DashStyle.Solid;
					solidPen.Width = LargeLineThickness;
					float y = 0f;
					// These two solid lines bound the scrolling band at the top and bottom.
					g.DrawLine(solidPen, 0f, upperLimit, base.Width - 1, upperLimit);
					g.DrawLine(solidPen, 0f, lowerLimit, base.Width - 1, lowerLimit);
					// Seventeen pixels are taken off the width before it is split into ten
					// columns. Width 517 gives colWidth 50.
					colWidth = (base.Width - 17f) / 10f;
					// Solid lines at columns 1, 4, 7 and 10 split off the label column and three
					// groups of min, max and actual, and they run up through the title band.
					// Dotted lines inside each group start at the band top.
					g.DrawLine(solidPen, 1f * colWidth, 0f, 1f * colWidth, 0.98f * base.Height);
					g.DrawLine(dottedPen, 2f * colWidth, 0.08f * base.Height, 2f * colWidth, 0.98f * base.Height);
					g.DrawLine(dottedPen, 3f * colWidth, 0.08f * base.Height, 3f * colWidth, 0.98f * base.Height);
					g.DrawLine(solidPen, 4f * colWidth, 0f, 4f * colWidth, 0.98f * base.Height);
					g.DrawLine(dottedPen, 5f * colWidth, 0.08f * base.Height, 5f * colWidth, 0.98f * base.Height);
					g.DrawLine(dottedPen, 6f * colWidth, 0.08f * base.Height, 6f * colWidth, 0.98f * base.Height);
					g.DrawLine(solidPen, 7f * colWidth, 0f, 7f * colWidth, 0.98f * base.Height);
					g.DrawLine(dottedPen, 8f * colWidth, 0.08f * base.Height, 8f * colWidth, 0.98f * base.Height);
					g.DrawLine(dottedPen, 9f * colWidth, 0.08f * base.Height, 9f * colWidth, 0.98f * base.Height);
					g.DrawLine(solidPen, 10f * colWidth, 0f, 10f * colWidth, 0.98f * base.Height);
					// Dotted separator under the header row, which scrolls with it.
					y = 0.08f * base.Height + TextHeightPercentage * base.Height - verticalScrollBar.Value * (TextHeightPercentage * base.Height);
					if (y <= lowerLimit && y >= upperLimit)
					{
						g.DrawLine(dottedPen, 0f, y, base.Width, y);
					}
					if (scopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
					{
						// Separators above and below the waste header row, matching the y that
						// DrawColumnHeaderText uses for that row.
						y = 0.08f * base.Height + TextHeightPercentage * base.Height * (scopeSettings.Ignition.NumberOfCylinders + 1u) - verticalScrollBar.Value * (TextHeightPercentage * base.Height);
						if (y <= lowerLimit && y >= upperLimit)
						{
							g.DrawLine(dottedPen, 0f, y, base.Width, y);
						}
						y += TextHeightPercentage * base.Height;
						if (y <= lowerLimit && y >= upperLimit)
						{
							g.DrawLine(dottedPen, 0f, y, base.Width, y);
						}
					}
				}
				finally
				{
					if (solidPen != null)
					{
						solidPen.Dispose();
					}
				}
			}
			finally
			{
				if (dottedPen != null)
				{
					dottedPen.Dispose();
				}
			}
		}

		/// <summary>
		/// Turns a reading into display text. NaN and the infinities become fixed markers before
		/// any scaling. Otherwise the value is negated when the given trace is inverted, then
		/// formatted with the precision truncated to an int, so 2.7 becomes 2.
		/// </summary>
		protected string ConvertKvValue(TraceId traceId, float value, float precision)
		{
			if (float.IsNaN(value))
			{
				return Dashes;
			}
			if (float.IsPositiveInfinity(value))
			{
				return UpArrows;
			}
			if (float.IsNegativeInfinity(value))
			{
				return DownArrows;
			}
			// The inversion flag comes from the traceId passed in, while the Scale always comes
			// from displayOnlyTraceId. This method therefore needs displayOnlyTraceId to be set.
			if (scopeSettings.Traces[traceId].Inverted.Value)
			{
				value = -value;
			}
			// The same format is used for both blocks of rows.
			return scopeSettings.Traces[displayOnlyTraceId].Scale.FormatValue(value, (int)precision);
		}

		/// <summary>
		/// Marks NaN and the infinities the same way as ConvertKvValue. Finite burn times are
		/// formatted through the sweep settings rather than a trace scale.
		/// </summary>
		protected string ConvertKvBurnTime(float burnTimeMin, float burnTimePrecision)
		{
			if (float.IsNaN(burnTimeMin))
			{
				return Dashes;
			}
			if (float.IsPositiveInfinity(burnTimeMin))
			{
				return UpArrows;
			}
			if (float.IsNegativeInfinity(burnTimeMin))
			{
				return DownArrows;
			}
			// The precision is truncated to an int, as in ConvertKvValue.
			return scopeSettings.Sweep.FormatTime(burnTimeMin, (int)burnTimePrecision);
		}

		/// <summary>
		/// Fills nine value columns per row, starting after the label column. The first block lists
		/// entries that belong to displayOnlyTraceId, with actual values in bold gold. For waste
		/// spark, the second block lists every other entry, with actual values in bold lime.
		/// </summary>
		private void DrawDigitalValues(Graphics g)
		{
			if (ignitionDataUpdateList == null)
			{
				return;
			}
			SolidBrush solidBrush = new SolidBrush(colorSettings.Border);
			try
			{
				SolidBrush solidBrush2 = new SolidBrush(Color.Gold);
				try
				{
					SolidBrush solidBrush3 = new SolidBrush(Color.Lime);
					try
					{
						StringFormat stringFormat = new StringFormat();
						try
						{
							stringFormat.Alignment = StringAlignment.Center;
							stringFormat.LineAlignment = StringAlignment.Center;
							float x = colWidth;
							float y = 0.08f * base.Height + TextHeightPercentage * base.Height - verticalScrollBar.Value * (TextHeightPercentage * base.Height);
							SizeF size = new SizeF(colWidth, TextHeightPercentage * base.Height);
							// Rows follow list order, not firing order. Only matching entries
							// advance y, so non-matching entries leave no gaps.
							for (int i = 0; i < ignitionDataUpdateList.Count; i++)
							{
								// This first block takes its inversion flag from trace 1 whatever
								// displayOnlyTraceId is.
								TraceId traceId = new TraceId(1);
								// Null entries, entries without a TraceId, and a null
								// displayOnlyTraceId are all skipped. As a result, nothing is
								// drawn until module settings have chosen a trace.
								if (displayOnlyTraceId != null && ignitionDataUpdateList[i] != null && ignitionDataUpdateList[i].TraceId != null && ignitionDataUpdateList[i].TraceId.Value == displayOnlyTraceId.Value)
								{
									if (y <= lowerLimit && y >= upperLimit)
									{
										RectangleF layoutRectangle = new RectangleF(new PointF(x, y), size);
										string s = ConvertKvValue(traceId, ignitionDataUpdateList[i].FiringMin, ignitionDataUpdateList[i].FiringPrecision);
										g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
										x += colWidth;
										layoutRectangle = new RectangleF(new PointF(x, y), size);
										s = ConvertKvValue(traceId, ignitionDataUpdateList[i].FiringMax, ignitionDataUpdateList[i].FiringPrecision);
										g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
										x += colWidth;
										layoutRectangle = new RectangleF(new PointF(x, y), size);
										s = ConvertKvValue(traceId, ignitionDataUpdateList[i].FiringValue, ignitionDataUpdateList[i].FiringPrecision);
										g.DrawString(s, fontActualData, solidBrush2, layoutRectangle, stringFormat);
										x += colWidth;
										layoutRectangle = new RectangleF(new PointF(x, y), size);
										s = ConvertKvValue(traceId, ignitionDataUpdateList[i].SparkMin, ignitionDataUpdateList[i].SparkPrecision);
										g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
										x += colWidth;
										layoutRectangle = new RectangleF(new PointF(x, y), size);
										s = ConvertKvValue(traceId, ignitionDataUpdateList[i].SparkMax, ignitionDataUpdateList[i].SparkPrecision);
										g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
										x += colWidth;
										layoutRectangle = new RectangleF(new PointF(x, y), size);
										s = ConvertKvValue(traceId, ignitionDataUpdateList[i].SparkValue, ignitionDataUpdateList[i].SparkPrecision);
										g.DrawString(s, fontActualData, solidBrush2, layoutRectangle, stringFormat);
										x += colWidth;
										layoutRectangle = new RectangleF(new PointF(x, y), size);
										s = ConvertKvBurnTime(ignitionDataUpdateList[i].BurnTimeMin, ignitionDataUpdateList[i].BurnTimePrecision);
										g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
										x += colWidth;
										layoutRectangle = new RectangleF(new PointF(x, y), size);
										s = ConvertKvBurnTime(ignitionDataUpdateList[i].BurnTimeMax, ignitionDataUpdateList[i].BurnTimePrecision);
										g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
										x += colWidth;
										layoutRectangle = new RectangleF(new PointF(x, y), size);
										s = ConvertKvBurnTime(ignitionDataUpdateList[i].BurnTimeValue, ignitionDataUpdateList[i].BurnTimePrecision);
										g.DrawString(s, fontActualData, solidBrush2, layoutRectangle, stringFormat);
										x += colWidth;
									}
									// x returns to the first value column and y moves one row down
									// after every matching entry, drawn or not.
									x = colWidth;
									y += size.Height;
								}
							}
							// The second block is drawn only for waste-spark ignition, in line
							// with the waste header and companion labels.
							if (scopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
							{
								// This block starts N + 2 rows below the header row: after the
								// cylinder rows and the waste header. With 4 cylinders at Height
								// 400 it starts at 152.
								y = 0.08f * base.Height + TextHeightPercentage * base.Height * (scopeSettings.Ignition.NumberOfCylinders + 2u) - verticalScrollBar.Value * (TextHeightPercentage * base.Height);
								TraceId traceId = new TraceId(2);
								for (int i = 0; i < ignitionDataUpdateList.Count; i++)
								{
									// Any entry whose trace differs from displayOnlyTraceId lands
									// here, and its inversion flag is taken from trace 2.
									if (displayOnlyTraceId != null && ignitionDataUpdateList[i] != null && ignitionDataUpdateList[i].TraceId != null && ignitionDataUpdateList[i].TraceId.Value != displayOnlyTraceId.Value)
									{
										if (y <= lowerLimit && y >= upperLimit)
										{
											RectangleF layoutRectangle = new RectangleF(new PointF(x, y), size);
											string s = ConvertKvValue(traceId, ignitionDataUpdateList[i].FiringMin, ignitionDataUpdateList[i].FiringPrecision);
											g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
											x += colWidth;
											layoutRectangle = new RectangleF(new PointF(x, y), size);
											s = ConvertKvValue(traceId, ignitionDataUpdateList[i].FiringMax, ignitionDataUpdateList[i].FiringPrecision);
											g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
											x += colWidth;
											layoutRectangle = new RectangleF(new PointF(x, y), size);
											s = ConvertKvValue(traceId, ignitionDataUpdateList[i].FiringValue, ignitionDataUpdateList[i].FiringPrecision);
											g.DrawString(s, fontActualData, solidBrush3, layoutRectangle, stringFormat);
											x += colWidth;
											layoutRectangle = new RectangleF(new PointF(x, y), size);
											s = ConvertKvValue(traceId, ignitionDataUpdateList[i].SparkMin, ignitionDataUpdateList[i].SparkPrecision);
											g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
											x += colWidth;
											layoutRectangle = new RectangleF(new PointF(x, y), size);
											s = ConvertKvValue(traceId, ignitionDataUpdateList[i].SparkMax, ignitionDataUpdateList[i].SparkPrecision);
											g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
											x += colWidth;
											layoutRectangle = new RectangleF(new PointF(x, y), size);
											s = ConvertKvValue(traceId, ignitionDataUpdateList[i].SparkValue, ignitionDataUpdateList[i].SparkPrecision);
											g.DrawString(s, fontActualData, solidBrush3, layoutRectangle, stringFormat);
											x += colWidth;
											layoutRectangle = new RectangleF(new PointF(x, y), size);
											s = ConvertKvBurnTime(ignitionDataUpdateList[i].BurnTimeMin, ignitionDataUpdateList[i].BurnTimePrecision);
											g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
											x += colWidth;
											layoutRectangle = new RectangleF(new PointF(x, y), size);
											s = ConvertKvBurnTime(ignitionDataUpdateList[i].BurnTimeMax, ignitionDataUpdateList[i].BurnTimePrecision);
											g.DrawString(s, fontRegularText, solidBrush, layoutRectangle, stringFormat);
											x += colWidth;
											layoutRectangle = new RectangleF(new PointF(x, y), size);
											s = ConvertKvBurnTime(ignitionDataUpdateList[i].BurnTimeValue, ignitionDataUpdateList[i].BurnTimePrecision);
											g.DrawString(s, fontActualData, solidBrush3, layoutRectangle, stringFormat);
											x += colWidth;
										}
										x = colWidth;
										y += size.Height;
									}
								}
							}
						}
						finally
						{
							if (stringFormat != null)
							{
								stringFormat.Dispose();
							}
						}
					}
					finally
					{
						if (solidBrush3 != null)
						{
							solidBrush3.Dispose();
						}
					}
				}
				finally
				{
					if (solidBrush2 != null)
					{
						solidBrush2.Dispose();
					}
				}
			}
			finally
			{
				if (solidBrush != null)
				{
					solidBrush.Dispose();
				}
			}
		}

		/// <summary>
		/// Called from the ScopeSettings setter. It resets the scroll position and sizes the range
		/// to the cylinder count.
		/// </summary>
		private void SetupScrollbar()
		{
			verticalScrollBar.Minimum = 0;
			// One step per row. N + 2 covers the waste header row and the row under it. With 8
			// cylinders, Maximum is 10.
			verticalScrollBar.Maximum = (int)scopeSettings.Ignition.NumberOfCylinders + 2;
			verticalScrollBar.Value = 0;
			verticalScrollBar.LargeChange = 5;
			verticalScrollBar.SmallChange = 1;
			// The bar is shown only for waste-spark ignition with more than six cylinders. These
			// are the cases where two blocks of rows are most likely to overflow the band.
			if (scopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark && scopeSettings.Ignition.NumberOfCylinders > 6u)
			{
				verticalScrollBar.Visible = true;
			}
			else
			{
				verticalScrollBar.Visible = false;
			}
		}

		/// <summary>
		/// Besides the designer components, this releases the five fonts created in the field
		/// initialisers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (fontHeaderText != null)
				{
					fontHeaderText.Dispose();
					// Each font field is set to null after disposal so that a repeated Dispose
					// call skips it.
					fontHeaderText = null;
				}
				if (fontHeaderTitle != null)
				{
					fontHeaderTitle.Dispose();
					fontHeaderTitle = null;
				}
				if (fontHeaderTextBold != null)
				{
					fontHeaderTextBold.Dispose();
					fontHeaderTextBold = null;
				}
				if (fontRegularText != null)
				{
					fontRegularText.Dispose();
					fontRegularText = null;
				}
				if (fontActualData != null)
				{
					fontActualData.Dispose();
					fontActualData = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires the Paint event to OnPaint, which does all the drawing.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleMode = AutoScaleMode.Inherit;
			Paint += OnPaint;
			ResumeLayout(false);
		}
	}
}
