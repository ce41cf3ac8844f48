using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Presentation.Graph;
using Dortatro.Scope.Presentation.Interfaces;
using DortaTro.Interfaces.PeripheralManager;
using Cursor = Dortatro.Scope.Common.Library.Cursor;

namespace Dortatro.Scope.Presentation.Graph
{
	/// <summary>
	/// Summary description for GraphControl.
	/// </summary>
	public class GraphControl : System.Windows.Forms.UserControl, IGraphControlInterface
	{
		#region Constants
		private const int PlotBorderOffset = 2;  // room to drawn border around plot
		private const int SweepTextRightPosition = 210;  // sweep name : distance from right side of graph control to right side of text
		private const int SweepTextRectWidth = 250;  //sweep name: width of text rectangle
		private const int SweepTextRectHeight = 20;  //sweep name: height of text rectangle
		private const int SweepTextBottomPosition = 12;  //sweep name: distance from bottom of graph control to bottom of text
		#endregion

		#region Private Attributes
		///<summary>The business settings commands used to dispatch setting changes</summary>
		private IScopeBusinessSettingsCommands settingsCommands;
		///<summary>The playback commands providing frame and buffer sizes</summary>
		private IScopePresentationPlaybackCommands playbackCommands;
		///<summary>The presentation commands used to dispatch cursor line events</summary>
		private IScopePresentationCommands presentationCommands;
		///<summary>A ScopeSettings object</summary>
		private ScopeSettings scopeSettings;
		///<summary>The display's horizontal divisions</summary>
		///<remarks>The default is 10</remarks>
		private int numberOfHorizontalDivisions = 10;
		///<summary>The display's vertical divisions</summary>
		///<remarks>The default is 10</remarks>
		private int numberOfVerticalDivisions = 10;
		///<summary>The left spacing width</summary>
		private int leftMargin = 5;
		///<summary>The right spacing width</summary>
		private int rightMargin = 7;
		///<summary>The zero line grabber width</summary>
		private const int ZeroLineWidth = 7;
		///<summary>The smallest zero line grabber width</summary>
		private int minZeroGrabberWidth = 45;
		///<summary>The rectangles used to manage x position and indentify clicks on zero lines</summary>
		private Rectangle[] zeroLineGrabbers = new Rectangle[4];
		///<summary>The rectangles used to manage x position and indentify clicks on cursors</summary>
		private Rectangle[] cursorGrabbers = new Rectangle[2];
		///<summary>>A standard height for cursor grabbers</summary>
		private const int CursorLineHeight = 5;
		///<summary>The spacing between the waveform graph and both the left and right graph edges</summary>
		private int scaleLabelSpacing = 3;
		///<summary>A ColorSettings object</summary>
		private ColorSettings colorSettings;
		///<summary>A font for the displaying the sweep labels on the horizontal axis</summary>
		private Font fontSweepLabel = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
		///<summary>The height of the bottom border.</summary>
		private int borderHeight = 1;
		///<summary>The fixed height of the sweep labels.</summary>
		private int sweepLabelFixedHeight = 20;
		///<summary>The display only trace id value. A null trace id value
		///will cause all enabled trace(s) to display.</summary>
		private TraceId displayOnlyTraceId;
		///<summary>The number of traces displayed as defined by scopeSettings.Traces
		///and not displayed only display settings</summary>
		///<remarks>This value is set whenever a new scopeSettings value is assigned</remarks>
		private int numberOfTracesDisplayed = 0;
		///<summary>The size of the scale label</summary>
		private SizeF scaleLabelSize;
		///<summary>The size of the sweep label</summary>
		private SizeF sweepLabelSize;
		///<summary>The size of the cursor text</summary>
		private SizeF cursorIdSize;
		///<summary>The size of the trace Id text</summary>
		private SizeF traceIdSize;
		///<summary>True of a cursor grabber is being dragged</summary>
		private bool cursorDragging;
		///<summary>The index of the cursor grabber being dragged</summary>
		private int cursorIndex;
		///<summary>True of a cursor drag start was initiated by a subscriber</summary>
		private bool subscriberCursorDragging;
		///<summary>The cursor position of a drag start being initiated by a subscriber</summary>
		private int subscriberCursorDraggingPosition;
		///<summary>The id of a cursor drag start being initiated by a subscriber</summary>
		private CursorId subscriberCursorDraggingId;
		///<summary>The position at which a cursor grabber was clicked</summary>
		private int grabberClickOffset;
		///<summary>The height reserved at the bottom for the sweep labels.</summary>
		private int sweepHeight;
		///<summary>The top spacing to the sweep labels</summary>
		private const int SweepTopSpacing = 2;
		///<summary>Indicates whether the sweep labels should be shown or not.</summary>
		private bool displaySweepLabels;
		///<summary>Indicates whether or not the zero grabber has been dragged.</summary>
		private bool zeroGrabberIsDragging;
		///<summary>The drag position of the zero grabber.</summary>
		private int zeroGrabberDragPosition;
		///<summary>The trace id of the zero grabber.</summary>
		private TraceId zeroGrabberTraceId;
		///<summary>The TraceZOrder indicating the zorder of the traces in the display</summary>
		private TraceZOrder traceZOrder = new TraceZOrder(new TraceList());
		///<summary>The CursorZOrder indicating the zorder of the cursors in the display</summary>
		private CursorZOrder cursorZOrder = new CursorZOrder();
        private GraphPlotControl graphPlotControl;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		#region Constructor and Destructor
		/// <summary>
		/// Initializes various properties of this graph control.
		/// </summary>
		public GraphControl()
		{
			// Required by the Visual Designer
			InitializeComponent();

			// Set graph plot divisions
			this.graphPlotControl.NumberOfVerticalDivisions = numberOfVerticalDivisions;
			this.graphPlotControl.NumberOfHorizontalDivisions = numberOfHorizontalDivisions;

			// Enable double buffering
			this.DoubleBuffered = true;

			// Register mouse event listeners
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnGraphControlMouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGraphControlMouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnGraphControlMouseMove);

			this.InitializeZeroLineGrabberRects();
			this.InitializeCursorGrabberRects();
			
		}

		#endregion
		#region Overriden methods

		/// <summary>
		/// Event handler for resize events.  Sets the width of the child graph plot control
		/// according to the this control width & height.
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// pass up
			base.OnSizeChanged(e);

			// resize the graph plot control
			this.ResizeGraphPlot();
		}

		/// <summary>
		/// Overrides the On Paint component
		/// </summary>
		/// <param name="e">The Paint Event Arguments</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Paint order matters. The border is drawn over the labels, and zero lines and cursors
			// are drawn last so their grabbers stay on top.
			base.OnPaint(e);

			// paint the labels for the scales
			this.DrawScalesLabels(e);

			// paint the labels for the sweeps
			this.DrawSweepLabels(e);

			// paint the border around the plot
			this.DrawPlotBorder(e);

			// paint the zero line indicators
			this.DrawZeroLines(e);

			// paint the cursors
			this.DrawCursors(e);

			// draw borders and drop shadow lines
			using(Pen borderPen = new Pen(this.colorSettings.Border, 1))
			{
				// top line
				e.Graphics.DrawLine(borderPen, 0, 0,
					this.Width - 1, 0);

				// bottom line
				e.Graphics.DrawLine(borderPen, 0, this.Height - (SweepLabelHeight+1),
					this.Width-1, this.Height - (SweepLabelHeight+1));
			}
		}
		
		#endregion

		#region Mouse Listeners
		/// <summary>
		/// Verifies whether or not an earlier component in the Z-Order in the display already has intercepted
		/// the mouse down event. If so, then we will not process the mouse down event.
		/// If not, then we will verify whether or not any grabbers were intercepted.
		/// </summary>
		protected void OnGraphControlMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// if a component earlier in the z-order has already handled the click, ignore it
			if (this.ZeroGrabberIsDragging || this.cursorDragging)
			{
				return;
			}

			// Check for a mouse down over a zero grabber
			// Check with the traces in z-order, from front to back
			for (int i = this.traceZOrder.ZOrder.Count - 1; i >= 0; i--)
			{
				// The trace id may be null if a {null, <trace id>} pair is in the z-order list
				// this means that the UnzeroedSelected trace is Topmost.
				TraceId traceId = this.traceZOrder.ZOrder[i];
				// A null entry in the z-order has no trace, so it is skipped rather than used as a
				// key.
				if (traceId != null)
				{

					// The current trace
				
					Trace currentTrace = scopeSettings.Traces[traceId];
					if (currentTrace != null && currentTrace.Enabled.Value)
					{
						// We check that a trace is visible but check the displayOnlyTraceId
						// null value means all enabled traces are displayed
						// traceId matching displayOnlyTraceId states that the for this object only, the one trace is
						// displayed.
						if (this.displayOnlyTraceId == null || this.displayOnlyTraceId.Value == traceId.Value)
						{
							// hit test on zero line grabbers
							int i2 = scopeSettings.Traces.IndexOf(currentTrace);
							// Grabber rectangles are indexed by the trace's position in the trace
							// list, not by its id. Traces past the array length have no grabber to
							// hit.
							if (i2 >= 0 && i2 < zeroLineGrabbers.Length)
							{
								if (this.zeroLineGrabbers[i2].Contains(e.X, e.Y))
								{
									// store info for manual updating
									this.ZeroGrabberIsDragging = true;
									// The id is stored so that mouse up can find the same trace
									// even if z-order or hit rectangles change during the drag.
									this.ZeroGrabberTraceId = currentTrace.Id;
							
									// store the current drag position
									this.ZeroGrabberDragPosition = e.Y;

									// Bring this component to the top
									this.traceZOrder.SetTopmost(currentTrace.Id);

									// we don't want the cursor lines being hit when this happens
									return;
								}
							}
						}
					}
				}
			}

			// hit test on cursor grabbers
			// Check with cursors in z-order, from front to back
			foreach (CursorId outerId in this.cursorZOrder.ZOrderTopToBottom)
			{
				// Cursor ids are 1-based, while the grabber and cursor lists are 0-based.
				int index = outerId.Value - 1;
				// The index must fit both the cursor list and the grabber array. The two can
				// differ in length until ScopeSettings resizes the array.
				if (index >= 0 && index < scopeSettings.Cursors.Count && index < this.cursorGrabbers.Length)
				{
					if (this.cursorGrabbers[index].Contains(e.X, e.Y))
					{
						// A zero or negative sweep length would divide by zero. Grabbers are not
						// hit-tested then, so no cursor drag can start.
						if (scopeSettings.Sweep.Seconds > 0)
						{
							// calculate location to last click offset
							int location = (int)((scopeSettings.Cursors[index].Position.Value * graphPlotControl.PlotSize.Width) / scopeSettings.Sweep.Seconds);
							location += this.LeftMargin;
							// The offset is the cursor line's x minus the click x. Move and up
							// events add it back, so the line keeps the same distance from the
							// pointer as at the grab. Example: line at 120, click at 126 gives an
							// offset of -6, so a pointer at 200 places the line at 194.
							grabberClickOffset = -(e.X - location);

							// Give the selected cursor primary ownership
							// The cursor becomes topmost
							this.cursorZOrder.MoveToTop(outerId);

							// store info for manual updating
							this.cursorDragging = true;
							this.cursorIndex = index;

							return;
						}
					}
				}
			}



		}

		/// <summary>
		/// Event handler for releasing the mouse click from a zero grabber. Then updates
		/// the UI, if changed.
		/// </summary>
		protected void OnGraphControlMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//
			// Zero-grabber event
			//

			// check to see if the zero grabber was being dragged
			if(this.ZeroGrabberIsDragging)
			{

				this.ZeroGrabberIsDragging = false;

				if (scopeSettings != null && settingsCommands != null)
				{
					// convert graph position to trace scale value
					// note that the graph position, from top to bottom, is 
					// highest value to lowest value

					if (graphPlotControl.PlotSize.Height != 0)
					{

						// Check for out of range left to right
						// The left-right position is being processed in the paint event of the plot
						int plotYPosition = e.Y;
						// The y value is clamped to 1..plot height, so releasing outside the plot
						// pins the zero line to an edge.
						if (plotYPosition < 1) plotYPosition = 1;
						if (plotYPosition > graphPlotControl.PlotSize.Height) plotYPosition = graphPlotControl.PlotSize.Height;
						// Account for the fact that numeric values increase moving up the screen
                        plotYPosition = this.graphPlotControl.PlotSize.Height - plotYPosition + this.borderHeight;

						// Get the proper trace for the grabber
						Trace trace = scopeSettings.Traces[this.ZeroGrabberTraceId];

						// Traces that refuse position changes end the drag with no command sent
						// and no plot reset.
						if (trace.IsModifiablePosition)
						{
							// Calculate the position of the zero line
							// We know the trace we are processing, but
							// the question is, can we set a new  value for the trace position
							TracePosition newTraceZeroLinePosition = new TracePosition((plotYPosition * trace.Scale.FullScaleValue) / graphPlotControl.PlotSize.Height);
							this.settingsCommands.SetTracePosition(trace.Id, newTraceZeroLinePosition);
					
							// put the plot zero line to its original position
							this.graphPlotControl.OnTraceGrabberMouseUp(trace.Id, e.Y);
						}

					}

				}
			}

			//
			// Cursor grabber event
			//

			// check to see if the cursor grabber was being dragged
			if(this.cursorDragging)
			{

				// turn off user-interaction flags
				this.cursorDragging = false;


				if (scopeSettings != null && settingsCommands != null)
				{
					// The check is on plot height, but the division below uses PlotSize.Width.
					if (graphPlotControl.PlotSize.Height > 0)
					{
						// Get the position in the data buffer that is being cursored
						int cursorPosition = (e.X - this.LeftMargin) + this.grabberClickOffset;
						if (cursorPosition < 0) cursorPosition = 0;
						else if (cursorPosition > this.PlotSize.Width) cursorPosition = this.PlotSize.Width;
					
						// Get the cursor
						Cursor cursor = scopeSettings.Cursors[this.cursorIndex];

						if (cursor.IsModifiablePosition)
						{

							// The inverse of the paint mapping, pixel * sweepSeconds / plotWidth.
							// Example: 100 px on a 400 px plot over 1 s gives 0.25 s.
							CursorPosition position = new CursorPosition((cursorPosition * scopeSettings.Sweep.Seconds)/PlotSize.Width);

							// Reset the graph plot cursor
							this.presentationCommands.CursorLinePosition(false, cursor.Id, 0);

							// Do a full update with a *time* based position.
							this.settingsCommands.SetCursorPosition(cursor.Id, position);
						}
					}
				}
			}
		}

		/// <summary>
		/// Event handler for dragging the zero grabber.
		/// </summary>
		protected void OnGraphControlMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//
			// Update zero-grabber UI
			//

			if(this.ZeroGrabberIsDragging)
			{
				int plotYPosition = e.Y;

				// Check for out of range left to right
				if (plotYPosition < 1) plotYPosition = 1;
				// Only the stored drag y is clamped here. The trace value is computed once, on
				// mouse up.
				if (plotYPosition > graphPlotControl.PlotSize.Height) plotYPosition = graphPlotControl.PlotSize.Height;

				this.ZeroGrabberDragPosition = plotYPosition;
			}

			//
			// Update cursor-grabber UI
			//

			if(this.cursorDragging)
			{

				// A zero plot width would divide by zero when converting to time, so moves are
				// ignored then.
				if (this.PlotSize.Width > 0)
				{
					// The grab offset keeps the line under the same point of the grabber that was
					// clicked.
					int plotPosition = e.X + this.grabberClickOffset;

					// Check for out of range left to right
					// We only deal in pixel positions until the end of the grab
					if (plotPosition < this.LeftMargin) plotPosition = 0;
					else if (plotPosition > (this.PlotSize.Width + this.LeftMargin)) plotPosition = this.PlotSize.Width;
					else plotPosition -= this.LeftMargin;
					int index;
				
				
					//increment the cursor
					if (this.cursorIndex == 1)
						index = 0;
					else
						index = 1;

					if (index >= 0 && index < this.scopeSettings.Cursors.Count)
					{
						// Calculate the cursor position in time
						new CursorPosition((plotPosition * this.scopeSettings.Sweep.Seconds)/PlotSize.Width);
					
						// Notify only subscribers about the drag
						this.presentationCommands.CursorLinePosition(true, this.scopeSettings.Cursors[this.cursorIndex].Id, plotPosition );
					}
				}
			}

			//
			// Repaint.
			//
			if (this.ZeroGrabberIsDragging || this.cursorDragging)
			{
				// repaint all
				this.Refresh();
			}
		}
		#endregion

		#region Methods updating state of graph control
		/// <summary>
		/// Sets a properties indicating whether the viewer scope instance is restricted or not
		/// </summary>
		/// <param name="instanceType">The Scope instance type to be changed.</param>
		/// <param name="isViewerRestricted">New value for restricted state</param>
		public void IsViewerRestricted(ScopeInstanceType instanceType, bool isViewerRestricted)
		{
			// pass up
			this.graphPlotControl.IsViewerRestricted(instanceType, isViewerRestricted);
		}

		public void PeripheralCommState(PeripheralCommunicationState peripheralCommState)
		{
			// pass up
			this.graphPlotControl.PeripheralCommState(peripheralCommState);
		}

		public void ZoomLinePosition(bool drag, int position)
		{
			// pass up - effects only the graph plot (inner layer)
			this.graphPlotControl.ZoomLinePosition(drag,position);
		}

		/// <summary>
		/// Assigns line position for a subscriber based cursor line display
		/// </summary>
		public void CursorLinePosition(bool drag, CursorId id, int position)
		{
			// The drag flag is always stored. Id and position are only kept while dragging, so a
			// false call leaves the last id and position in place, ignored by DrawCursors.
			this.subscriberCursorDragging = drag;
			if (this.subscriberCursorDragging)
			{
				this.subscriberCursorDraggingId = id;
				this.subscriberCursorDraggingPosition = position;
				// An immediate repaint lets this control's cursor grabber track the subscriber's
				// drag.
				this.Refresh();
			}
			// The plot always receives the call, including the drag-end (false) case.
			this.graphPlotControl.CursorLinePosition(drag,id,position);
		}

		/// <summary>
		/// Resize's the graph plot to account for edge spacing and sweep labels.
		/// </summary>
		protected void ResizeGraphPlot()
		{
			this.graphPlotControl.Location = new Point(this.LeftMargin, this.borderHeight);
			// The plot fills the space between the margins and above the sweep label band, less a
			// border on top and bottom. Example: 600x300 with margins 40 and 45, sweep height 21
			// and border 1 gives 515x277 at (40,1).
			this.graphPlotControl.Size = new Size(this.Size.Width - (this.LeftMargin + this.RightMargin),
				this.Size.Height - this.SweepLabelHeight - 2 * this.borderHeight);
		}

		/// <summary>
		/// Draws the left hand labels on the scale.
		/// </summary>
		/// <param name="e">The painting event from the OnPaint of the component</param>
		protected void DrawScalesLabels(PaintEventArgs e)
		{
			if (this.scopeSettings != null && this.scopeSettings.Traces != null)
			{
                // Enumerate the traces
                int tid = 0;
                for (int i = 0; i < this.scopeSettings.Traces.Count; i++)
                {

                    // The current trace
                    Trace currentTrace = this.scopeSettings.Traces[i];
                    if (this.displayOnlyTraceId == null || this.displayOnlyTraceId.Value == currentTrace.Id.Value)
                    {
                        // Process all the enabled traces
                        if (currentTrace.Enabled.Value)
                        {
                            // The color associated with the trace
                            using (SolidBrush brush = new SolidBrush(this.colorSettings.Traces[i]))
                            {
                                // A string format associated with a trace
                                using (StringFormat labelFormat = new StringFormat())
                                {
                                    labelFormat.Alignment = StringAlignment.Far;

                                    // calculate relative position based upon position of zero line
                                    float positionY = (float)(currentTrace.Position.Value * this.PlotSize.Height / currentTrace.Scale.FullScaleValue);

                                    // calculate vertical deltas between divisions
                                    float divisionHeight = (float)this.PlotSize.Height / this.numberOfVerticalDivisions;

                                    // The y value is flipped to screen coordinates and moved below
                                    // the top border.
                                    positionY = (float)this.PlotSize.Height - 1 - positionY;
                                    positionY += this.TopMargin;

                                    // Check for trace overlap in x position
                                    float positionX = 0;
                                    // With all traces shown, each enabled trace gets its own label
                                    // column of width leftMargin. tid counts only drawn traces, so
                                    // the columns pack left with no gaps.
                                    if (this.displayOnlyTraceId == null)
                                    {
                                        positionX = this.leftMargin * tid++;
                                    }

                                    // Get the labels that correspond to the traces
                                    string[] Labels = currentTrace.Scale.CreateScaleLabels(this.numberOfVerticalDivisions);
                                    if (Labels.Length == 0)
                                    {
                                        continue;
                                    }

                                    // draw vertical labels

                                    float vDrawPos = positionY;
                                    // Label index numberOfVerticalDivisions sits at the zero line.
                                    // The first loop draws it and each later label one division
                                    // lower. The second loop draws earlier labels one division
                                    // higher. Both stop at the array bounds or the control edge.
                                    int i1 = this.numberOfVerticalDivisions;
                                    while (vDrawPos <= this.Height && (i1 >= 0 && i1 < Labels.Length))
                                    {
                                        RectangleF rect = new RectangleF(new PointF(positionX, vDrawPos - this.fontSweepLabel.GetHeight() / 2), this.scaleLabelSize);
                                        // Labels must not run into the sweep label band. A label
                                        // below it is dropped and one that crosses it is clipped.
                                        if (this.SweepLabelHeight > 0)
                                        {
                                            int maxY = this.Height - this.SweepLabelHeight;
                                            if (rect.Y > maxY)
                                            {
                                                break;
                                            }
                                            else if (rect.Y + rect.Height > maxY)
                                            {
                                                // We've reached our lower bound...
                                                rect.Height = maxY - rect.Y - 1;
                                            }
                                        }
                                        e.Graphics.DrawString(Labels[i1++], fontSweepLabel, brush, rect, labelFormat);
                                        vDrawPos += divisionHeight;
                                    }

                                    // The upward pass starts one division above the zero line,
                                    // because the zero line label was already drawn by the
                                    // downward pass.
                                    vDrawPos = positionY - divisionHeight;
                                    i1 = this.numberOfVerticalDivisions - 1;
                                    while (vDrawPos >= 0 && (i1 >= 0 && i1 < Labels.Length))
                                    {
                                        RectangleF rect = new RectangleF(new PointF(positionX, vDrawPos - this.fontSweepLabel.GetHeight() / 2), this.scaleLabelSize);
                                        e.Graphics.DrawString(Labels[i1--], fontSweepLabel, brush, rect, labelFormat);
                                        vDrawPos -= divisionHeight;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Draws the sweep labels of the horizontal axis. Refactored
        /// for time-based sweep!!!
		/// </summary>
		protected void DrawSweepLabels(PaintEventArgs e)
		{
			if (this.scopeSettings != null && this.scopeSettings.Sweep != null && displaySweepLabels)
			{
                if (e.Graphics != null)
                {

                    // Get the sweep
                    Sweep sweep = this.scopeSettings.Sweep;

                    // presentation-tier
                    float divisionWidth = 0;
                    float positionX = 0;

                    // y position of sweep label top
                    int rectY = 0;


                    // The brushes for drawing the sweep labels, etc.
                    using (Brush sweepLabelBrush = new SolidBrush(this.colorSettings.Border))
                    {
                        // string format for sweep labels
                        using (StringFormat labelFormat = new StringFormat())
                        {
                            labelFormat.Alignment = StringAlignment.Center;
                            labelFormat.LineAlignment = StringAlignment.Near;
                            //
                            // For ignition parades, the sweep labels are the firing order
                            //
                            if (sweep.IsIgnitionParadeSweep())
                            {
                                // calculate horizontal deltas between divisions
                                divisionWidth = (float)PlotSize.Width / numberOfHorizontalDivisions;
                                positionX = this.LeftMargin;

                                // calculate left label rect
                                rectY = this.Height - this.SweepLabelHeight + this.borderHeight + 2;

                                // get the firing order
                                char[] delimiter = { ' ' };
                                // The firing order string is split on single spaces. The loops
                                // below index it up to numberOfHorizontalDivisions - 1, so it
                                // needs at least that many entries.
                                string[] firingOrder = this.scopeSettings.Ignition.FiringOrder.Split(delimiter);

                                string s;
                                // draw sweep labels .....
                                if (this.scopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
                                {
                                    for (int i = 0; i < this.numberOfHorizontalDivisions; i++)
                                    {

                                        RectangleF horizontalLabelRect = new RectangleF(
                                            positionX - sweepLabelSize.Width / 2, rectY, sweepLabelSize.Width, sweepLabelSize.Height);

                                        // In a waste-spark system two cylinders share one spark.
                                        // Each label pairs a cylinder with the one half the
                                        // divisions away. Example with 8 divisions: label 1 is
                                        // fo[1]/fo[5] and label 5 is fo[5]/fo[1].
                                        if (i < this.numberOfHorizontalDivisions / 2)
                                        {
                                            // waste-spark CS only, first half, use whole labels

                                            // only display cylinder index and cylinder pair index
                                            s = firingOrder[i].ToString() + "/" +
                                                firingOrder[i + (this.numberOfHorizontalDivisions / 2)].ToString();
                                            e.Graphics.DrawString(s, this.fontSweepLabel, sweepLabelBrush, horizontalLabelRect);
                                         }
                                        else
                                        {
                                            // waste-spark CS only, second half, repeat labels in in order, e.g. 1,2,3,4,1,2,3,4

                                            // only display cylinder index and cylinder pair index
                                            s = firingOrder[i].ToString() + "/" +
                                                firingOrder[i - (this.numberOfHorizontalDivisions / 2)].ToString();
                                            e.Graphics.DrawString(s, this.fontSweepLabel, sweepLabelBrush, horizontalLabelRect);
                                        }

                                        // Labels are centred on division lines, starting at the
                                        // plot's left edge.
                                        positionX += divisionWidth;


                                    }
                                }
                                else
                                {
                                    // not waste-spark, each sweep label shows one cylinder
                                    for (int i = 0; i < numberOfHorizontalDivisions; i++)
                                    {

                                        RectangleF horizontalLabelRect = new RectangleF(
                                            positionX - sweepLabelSize.Width / 2, rectY, sweepLabelSize.Width, sweepLabelSize.Height);

                                        e.Graphics.DrawString(firingOrder[i].ToString(), this.fontSweepLabel, sweepLabelBrush, horizontalLabelRect);

                                        // increment for next label
                                        positionX += divisionWidth;

                                    }
                                }

                            }

                            //
                            // For non-parade sweeps
                            //
                            else
                            {
                                // draw timing gridlines
                                using (Pen gridPen = new Pen(this.colorSettings.Border, 1))
                                {
                                    e.Graphics.DrawLine(gridPen, 0, this.Height - this.SweepLabelHeight,
                                        this.Width - 1, this.Height - this.SweepLabelHeight);
                                }

                                // calculate horizontal deltas between divisions
                                divisionWidth = (float)PlotSize.Width / numberOfHorizontalDivisions;
                                positionX = this.LeftMargin;

                                // calculate left label rect
                                rectY = this.Height - this.SweepLabelHeight + this.borderHeight + 2;

                                // Without playback commands no compression is known and only the
                                // grid line is drawn.
                                if (playbackCommands != null)
                                {
                                    // The frame and buffer sizes.
                                    BufferPosition frameSize = playbackCommands.FrameSize;
                                    BufferPosition bufferSize = playbackCommands.BufferSize;
                                    // Labels are scaled by the zoom compression of frame against
                                    // buffer, so they show the zoomed time span.
                                    double compression = this.scopeSettings.ZoomFactor.Compression(frameSize, bufferSize);

                                    // Create the sweeps
                                    string[] sweepLabels = sweep.CreateSweepLabels(this.numberOfHorizontalDivisions, compression);

                                    //draw sweep labels
                                    for (int i = 0; i <= this.numberOfHorizontalDivisions; i++)
                                    {
                                        // draw sweep label text
                                        RectangleF horizontalLabelRect = new RectangleF(
                                            positionX - sweepLabelSize.Width / 2, rectY, sweepLabelSize.Width, sweepLabelSize.Height);

                                        // The last sweep label must show the units and be right justified at 
                                        // the graph control's right margin.
                                        if (i == numberOfHorizontalDivisions)
                                        {
                                            // The last label carries the units. It is left-aligned
                                            // from just before the final grid line and widened to
                                            // the control's right edge, so it is not centred past
                                            // the plot.
                                            labelFormat.Alignment = StringAlignment.Near;
                                            horizontalLabelRect.X -= 10;
                                            horizontalLabelRect.Width = this.Width - horizontalLabelRect.X - 1;
                                            e.Graphics.DrawString(sweepLabels[i] + " " + sweep.Units, this.fontSweepLabel, sweepLabelBrush, horizontalLabelRect, labelFormat);
                                        }
                                        else
                                        {
                                            e.Graphics.DrawString(sweepLabels[i], this.fontSweepLabel, sweepLabelBrush, horizontalLabelRect, labelFormat);
                                        }

                                        // increment for next label
                                        positionX += divisionWidth;
                                    }
                                }
                            }
                        }
                    }
                }
            }
		}
		
		/// <summary>
		/// Draws the sweep name of the horizontal axis.
		/// </summary>
		protected void DrawSweepName(PaintEventArgs e)
		{
			float positionX = 0;
			float positionY = 0;

			// get the sweep
			Sweep sweep = this.scopeSettings.Sweep;

			// sweep name
			if (sweep.IsIgnitionSweep())
			{

				// The sweep name is placed by fixed offsets from the plot's right end and the
				// sweep band's top.
				positionX = this.LeftMargin + this.PlotSize.Width - SweepTextRightPosition;
				positionY = this.Height - this.SweepLabelHeight + borderHeight + SweepTopSpacing + SweepTextBottomPosition;

				RectangleF textRect = new RectangleF(positionX, positionY, SweepTextRectWidth, SweepTextRectHeight); 
				string strSweep = String.Empty;

                // The brushes for drawing the sweep labels, etc.
                using (Brush sweepLabelBrush = new SolidBrush(this.colorSettings.Border))
                {
                    // string format for sweep labels
                    using (StringFormat labelFormat = new StringFormat())
                    {
                        labelFormat.Alignment = StringAlignment.Far;
                        labelFormat.LineAlignment = StringAlignment.Far;

                        if (sweep.IsIgnitionCylinderSweep())
                        {
                            // this sweep requires a cylinder num plus the string name.
                            strSweep = this.scopeSettings.SelectedTriggers.CylinderNumber?.ToString() + " " + sweep.Name;
                            e.Graphics.DrawString(strSweep, this.fontSweepLabel, sweepLabelBrush, textRect, labelFormat);
                        }
                        else
                        {
                            // other Ignition sweeps are a string name only
                            e.Graphics.DrawString(sweep.Name, this.fontSweepLabel, sweepLabelBrush, textRect, labelFormat);
                        }
                    }
                }
			}
		
		}

		/// <summary>
		/// Draws the zero line grabbers on the right side
		/// </summary>
		protected void DrawZeroLines(PaintEventArgs e)
		{
			if (this.scopeSettings != null && this.scopeSettings.Traces != null)
			{
				// Process the zero lines and grabbers in order of z-order
				foreach (TraceId zOrderTraceId in this.traceZOrder.ZOrder)
				{
					// The current trace
					Trace currentTrace = this.scopeSettings.Traces[zOrderTraceId];

					if (currentTrace != null)  // the id may be a null value
					{

						// only show zero line for the selected trace
						if (this.displayOnlyTraceId == null || 
                            this.displayOnlyTraceId.Value == currentTrace.Id.Value)
						{
							// Process all the enabled traces
							if (currentTrace.Enabled.Value)
							{	
                                int index = this.scopeSettings.Traces.IndexOf(currentTrace);

                                // The brushes and pen for drawing the zero lines for the traces
                                using (Pen zeroLinePen = new Pen(this.colorSettings.Traces[index]))
                                {
                                    using (SolidBrush brush = new SolidBrush(this.colorSettings.Traces[index]))
                                    {
                                        // string format for zero lines
                                        using (StringFormat labelFormat = new StringFormat())
                                        {
                                            labelFormat.Alignment = StringAlignment.Center;
                                            labelFormat.LineAlignment = StringAlignment.Center;

                                            // Calculate the x-position of the enumerated zero line.
                                            int positionX = this.LeftMargin + PlotSize.Width;


                                            // calculate relative position based upon position of zero line
                                            int positionY = 0;

                                            //
                                            // Check the grabbers first.
                                            //

                                            // check *this* grabber (zero-line)
                                            if (zeroGrabberIsDragging && currentTrace.Id.Value == this.ZeroGrabberTraceId.Value)
                                            {
                                                // *this* grabber's trace zero line is being dragged
                                                // get the position from the grabber
                                                positionY = this.ZeroGrabberDragPosition;
                                            }
                                                // check the *other* grabber (graph plot zero-line)
                                            else if (this.graphPlotControl.PlotZeroLineIsDragging &&
                                                currentTrace.Id.Value == this.graphPlotControl.PlotZeroLineTraceId.Value)
                                            {
                                                // The plot's " (zero line)" is being dragged,
                                                // get the position from the drag position
                                                // use the plot's calculation
                                                positionY = this.graphPlotControl.PlotZeroLineDragPosition + this.borderHeight;
                                            }


                                                // Check the model...
                                            else
                                            {
                                                // The zero-line is not being dragged anywhere, so
                                                // get the position from the model
                                                // The calculation accounts for multiple traces with different scales
                                                // and for a scale of zero due to a readonly trace or ref sensors
                                                double fullScale = currentTrace.Scale.FullScaleValue == 0 ? 1 : currentTrace.Scale.FullScaleValue;
                                                // Height - 1 is used so a position at full scale
                                                // lands on the top pixel row rather than one past
                                                // it.
                                                positionY = (int)((currentTrace.Position.Value * (graphPlotControl.PlotSize.Height - 1)) / fullScale);
                                                positionY = this.graphPlotControl.PlotSize.Height - 1 - positionY;
                                                positionY += this.borderHeight;

                                            }
                                            // draw zero bar line
                                            e.Graphics.DrawLine(zeroLinePen, positionX, positionY, (positionX + ZeroLineWidth), positionY);

                                            int index2 = this.scopeSettings.Traces.IndexOf(currentTrace);
                                            // Grabbers are drawn only for traces whose list index
                                            // has a rectangle slot.
                                            if (index2 < zeroLineGrabbers.Length)
                                            {
                                                // top the grabber off properly
                                                int yMax = positionY - (int)(traceIdSize.Height / 2);
                                                // The grabber's top is clamped so the label stays
                                                // inside the plot vertically, however far the zero
                                                // line is off scale.
                                                if (yMax < 0)
                                                {
                                                    yMax = 0;
                                                }
                                                else if (yMax + (int)traceIdSize.Height > graphPlotControl.PlotSize.Height)
                                                {
                                                    yMax = graphPlotControl.PlotSize.Height - (int)(traceIdSize.Height) + 1;
                                                }

                                                // The grabber sits just right of the zero tick, 16
                                                // px wider than the widest trace id. Its rectangle
                                                // is also the hit area used on mouse down.
                                                zeroLineGrabbers[index2] = new Rectangle(positionX + ZeroLineWidth, yMax, (int)traceIdSize.Width + 16, (int)traceIdSize.Height);
                                                e.Graphics.FillRectangle(brush, zeroLineGrabbers[index2]);
                                                e.Graphics.DrawString(currentTrace.Id.Value.ToString(), this.fontSweepLabel, Brushes.Black, zeroLineGrabbers[index2], labelFormat);
                                            }
                                        }

                                    }
                                }
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Draws the cursor grabbers below the plot
		/// </summary>
		protected void DrawCursors(PaintEventArgs e)
		{

			// set the pen color for the cursors
			// the color is xor'd against white
			Color outerColor = Color.FromArgb(255-this.colorSettings.Cursor.R, 255-this.colorSettings.Cursor.G, 255-this.colorSettings.Cursor.B);

            // The brushes and pen for drawing the cursors
            using (Pen cursorPen = new Pen(this.colorSettings.Cursor))
            {
                using (SolidBrush brush = new SolidBrush(this.colorSettings.Cursor))
                {
                    using (SolidBrush foreBrush = new SolidBrush(outerColor))
                    {

                        // string format for cursor ids
                        using (StringFormat labelFormat = new StringFormat())
                        {
                            labelFormat.Alignment = StringAlignment.Center;

                            // make sure there is a reason to draw them
                            if (this.DisplaySweepLabels && this.scopeSettings != null && this.scopeSettings.Cursors != null)
                            {
                                // draw vertical cursor lines on the sweep axis
                                int positionY = this.Height - this.SweepLabelHeight + this.borderHeight;
                                // Cursors are painted bottom to top, so the topmost one is drawn
                                // last and covers the others, matching the top-to-bottom hit test.
                                foreach (CursorId outerId in this.cursorZOrder.ZOrderBottomToTop)
                                {
                                    int index = outerId.Value - 1;

                                    if (index >= 0 && index < scopeSettings.Cursors.Count && index < this.cursorGrabbers.Length)
                                    {


                                        Cursor cursor = scopeSettings.Cursors[index];

                                        if (cursor.Enabled.Value)
                                        {

                                            int positionX = 0;
                                            // Check for the subscriber guy...
                                            if (this.subscriberCursorDragging && this.subscriberCursorDraggingId != null && cursor.Id.Value == this.subscriberCursorDraggingId.Value)
                                            {
                                                positionX = this.subscriberCursorDraggingPosition;
                                            }
                                                // otherwise calculate it from the cursor position in time
                                            else if (scopeSettings.Sweep.Seconds > 0)
                                            {
                                                // The same time-to-pixel mapping as in mouse down.
                                                // With a zero sweep length and no subscriber drag,
                                                // the line stays at x = LeftMargin.
                                                positionX = (int)((cursor.Position.Value * PlotSize.Width) / scopeSettings.Sweep.Seconds);
                                            }

                                            positionX += LeftMargin;

                                            e.Graphics.DrawLine(cursorPen, positionX, positionY, positionX, positionY + 2);

                                            // mark the cursor grabber as usable
                                            cursorGrabbers[index] = new Rectangle(positionX - (int)(cursorIdSize.Width * 1.5), positionY + 2, (int)cursorIdSize.Width * 3, (int)(cursorIdSize.Height));
                                            e.Graphics.FillRectangle(brush, cursorGrabbers[index]);
                                            e.Graphics.DrawString(cursor.Id.Value.ToString(), this.fontSweepLabel, foreBrush, cursorGrabbers[index], labelFormat);

                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
		}
        
		/// <summary>
		/// Draws the border around the graph plot.
		/// </summary>
		protected void DrawPlotBorder(PaintEventArgs e)
		{
            // Use a border color with a pen
            using (Pen borderPen = new Pen(this.colorSettings.Border))
            {
                e.Graphics.DrawRectangle(borderPen,
                    this.LeftMargin - PlotBorderOffset,
                    this.borderHeight,
                    this.graphPlotControl.Width + PlotBorderOffset,
                    this.graphPlotControl.Height);
            }
		}

		/// <summary>
		/// Initializes the zero line grabber rects to smallish, offscreen rects
		/// </summary>
		private void InitializeZeroLineGrabberRects()
		{
			for (int i=0; i < this.zeroLineGrabbers.Length; i++)
			{
				// A 1x1 rectangle at the origin keeps each slot non-null until the first paint
				// replaces it with the real grabber.
				this.zeroLineGrabbers[i] = new Rectangle(0,0,1,1);
			}
		}

		/// <summary>
		/// Initializes the cursor grabber rects to smallish, offscreen rects
		/// </summary>
		private void InitializeCursorGrabberRects()
		{
			for (int i=0; i < this.cursorGrabbers.Length; i++)
			{
				this.cursorGrabbers[i] = new Rectangle(0,0,1,1);
			}
		}
		#endregion

		#region Methods passing updates down to graph plot control
		/// <summary>
		/// Sets a property indicating whether or not Hardware has been found
		/// </summary>
		/// <param name="isHardwareFound">New value for Hardware Found state</param>
		public void IsHardwareFound(bool isHardwareFound)
		{
			// pass up
			this.graphPlotControl.IsHardwareFound(isHardwareFound);
		}

		/// <summary>
		/// Sets a property indicating whether or not Hardware Download is needed
		/// </summary>
		/// <param name="isDownloadNeeded">New value for Download state</param>
		public void IsDownloadNeeded(bool isDownloadNeeded)
		{
			// pass up
			this.graphPlotControl.IsDownloadNeeded(isDownloadNeeded);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Sets the business settings commands.
		/// </summary>
		public IScopeBusinessSettingsCommands SettingsCommands
		{
			set
			{
				this.settingsCommands = value;
				this.graphPlotControl.SettingsCommands = value;
			}
		}

		/// <summary>
		/// Sets the playback commands.
		/// </summary>
		public IScopePresentationPlaybackCommands PlaybackCommands 
		{
			set
			{
				this.playbackCommands = value;
				this.graphPlotControl.PlaybackCommands = value;
			}
		}

		/// <summary>
		/// Sets the presentation commands.
		/// </summary>
		public IScopePresentationCommands PresentationCommands
		{
			set
			{
				this.presentationCommands = value;
				this.graphPlotControl.ScopePresentationCommands = value;
			}
		}
		/// <summary>
		/// Sets the scope settings.  This setting affects the grid layout
		/// </summary>
		public ScopeSettings ScopeSettings 
		{
			set
			{ 
				// set the value
				this.scopeSettings = value;

				// pass the scope setting object to the derived viewer
				this.graphPlotControl.ScopeSettings = this.scopeSettings;

				// All label and id sizes are measured with this control's graphics and
				// fontSweepLabel. They drive the margins, so they are recomputed on every settings
				// change.
				if (!Control.IsDisposed)
				{
					// graphics object is the key to creating all the juicy stuff..
					Graphics g = Control.CreateGraphics();

					// calculate trace label size required
					this.numberOfTracesDisplayed = 0;
					this.scaleLabelSize.Width = 0;
					this.scaleLabelSize.Height = 0;
					this.traceIdSize.Width = 0;
					this.traceIdSize.Height = 0;
					// Only enabled traces count toward numberOfTracesDisplayed and label widths.
					// Disabled traces reserve no left-margin column.
					foreach (Trace trace in this.scopeSettings.Traces)
					{
						if (trace.Enabled.Value)
						{
							// increment the number of traces displayed
							this.numberOfTracesDisplayed++;

							string [] labels = trace.Scale.CreateScaleLabels(this.numberOfVerticalDivisions);
				
							for (int i = 0; i < labels.Length; i++)
							{
								SizeF testSize = g.MeasureString(labels[i], this.fontSweepLabel);
								// The widest label's full size is kept, so scaleLabelSize.Height
								// also comes from that label.
								if (testSize.Width > this.scaleLabelSize.Width)
								{
									this.scaleLabelSize = testSize;
								}
							}

							// get decent ID size based on trace ids
							SizeF testIdSize = g.MeasureString(trace.Id.Value.ToString(), this.fontSweepLabel);
							if (testIdSize.Width > this.traceIdSize.Width)
							{
								this.traceIdSize = testIdSize;
							}
						}
					}

					// calculate left and right margins and resize the plot appriately
					this.leftMargin = (2 * this.scaleLabelSpacing) + (int)this.scaleLabelSize.Width;
					// The right margin is at least minZeroGrabberWidth, so zero line grabbers have
					// room even for short ids.
					this.rightMargin = Math.Max(this.minZeroGrabberWidth, (int)this.traceIdSize.Width);
				

					// The sweep label width must be initialized since non-parade Ignition sweeps require it..
					this.sweepLabelSize.Width = 0;
					this.sweepLabelSize.Height = 0;

					if (this.playbackCommands != null)
					{
						// The frame and buffer sizes.
						BufferPosition frameSize = this.playbackCommands.FrameSize;
						BufferPosition bufferSize = this.playbackCommands.BufferSize;
						double compression = this.scopeSettings.ZoomFactor.Compression(frameSize, bufferSize);

						// Create the sweeps
						string [] sweepLabels;
						// Parade sweeps draw firing order labels, so sweepLabelSize stays 0 for
						// them.
						if (!this.scopeSettings.Sweep.IsIgnitionParadeSweep())
						{
							// Create the sweep labels
							sweepLabels = this.scopeSettings.Sweep.CreateSweepLabels(this.numberOfHorizontalDivisions, compression);

							// Iterate over the labels to determine sizes .....
							for (int i = 0; i <= this.numberOfHorizontalDivisions; i++)
							{
								SizeF testSize = g.MeasureString(sweepLabels[i], this.fontSweepLabel);
								if (testSize.Width > this.sweepLabelSize.Width)
								{
									this.sweepLabelSize = testSize;
								}
							}
						}
						else
						{
							sweepLabels = null;
						}
					}



					// calculate cursor id size required
					foreach (Cursor cursor in this.scopeSettings.Cursors)
					{
						// get decent ID size based on cursor ids
						SizeF testIdSize = g.MeasureString(cursor.Id.Value.ToString(), this.fontSweepLabel);
						// cursorIdSize is not reset first, so it only grows across settings
						// changes.
						if (testIdSize.Width > this.cursorIdSize.Width)
						{
							this.cursorIdSize = testIdSize;
						}
					}

					// size the zero line grabber array. this in case the number of traces revealed
					// greater than the current grabber array
					if (this.scopeSettings.Traces.Count != this.zeroLineGrabbers.Length)
					{
						this.zeroLineGrabbers = new Rectangle[this.scopeSettings.Traces.Count];
						this.InitializeZeroLineGrabberRects();

					}

					// size the cursor grabber array. this in case the number of cursors revealed
					// greater than the current grabber array
					if (this.scopeSettings.Cursors.Count != this.cursorGrabbers.Length)
					{
						this.cursorGrabbers = new Rectangle[this.scopeSettings.Cursors.Count];
						this.InitializeCursorGrabberRects();

					}

					// refresh ourselves
					this.Invalidate();
					// The plot is resized after the margins change, since its bounds depend on
					// them.
					this.ResizeGraphPlot();
				}

			}
		}

		/// <summary>
		/// Sets the display only trace id.
		/// </summary>
		public TraceId DisplayOnlyTraceId
		{
			set
			{
				// store the value
				this.displayOnlyTraceId = value;

				// pass up the derived component
				this.graphPlotControl.DisplayOnlyTraceId = value;

				// update the control's layout.
				this.ResizeGraphPlot();
			}
		}

		public bool Ticks
		{
			get
			{
				return graphPlotControl.Ticks;
			}
			set
			{
				graphPlotControl.Ticks = value;
			}
		}

		/// <summary>
		/// Sets the number of linear vertical divisions
		/// </summary>
		public int NumberOfVerticalDivisions
		{
			set
			{
				this.numberOfVerticalDivisions = value;
				this.graphPlotControl.NumberOfVerticalDivisions = value;
			}
		}

		/// <summary>
		/// Sets the number of linear horizontal divisions
		/// </summary>
		public int NumberOfHorizontalDivisions
		{
			set
			{
				this.numberOfHorizontalDivisions = value;
				this.graphPlotControl.NumberOfHorizontalDivisions = value;
			}
		}
		/// <summary>
		/// Sets the number of linear horizontal divisions
		/// </summary>
		public int NumberOfSweepTicks
		{
			get
			{
				return this.numberOfHorizontalDivisions;
			}
			set
			{
				// This setter changes only this control's divisions. The inner plot's division
				// count is not updated here.
				this.numberOfHorizontalDivisions = value;
			}
		}
		/// <summary>
		/// Sets whether or not the grid should be shown or not.
		/// </summary>
		public bool Grid
		{
			get
			{
				return this.graphPlotControl.Grid;
			}
			set
			{
				this.graphPlotControl.Grid = value;
			}
		}

		/// <summary>
		/// Gets/sets the waveform display.
		/// </summary>
		public Dortatro.Scope.Common.Library.WaveformList Waveforms
		{
			get
			{
				return this.graphPlotControl.Waveforms;
			}
			set
			{
				this.graphPlotControl.Waveforms = value;
			}
		}
		
		/// <summary>
		/// Gets the outer control.
		/// </summary>
		public Control Control
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Gets the plot size
		/// </summary>
		public Size PlotSize
		{
			get
			{
				return this.graphPlotControl.Size;
			}
		}

		/// <summary>
		/// Assigns the color scale
		/// </summary>
		public ColorSettings ColorSettings
		{
			set
			{
				this.colorSettings = value;
				this.BackColor = this.colorSettings.BackgroundPlot;
				this.graphPlotControl.ColorSettings = this.colorSettings;

			}
		}

		/// <summary>
		/// Sets the RpmValueList RpmData
		/// </summary>
		public RpmValueList RpmDataUpdate
		{
			set
			{
				graphPlotControl.RpmDataUpdate = value;
			}
		}

		/// <summary>
		/// Assigns value for RPM visible state
		/// </summary>
		public bool RpmVisible
		{
			set
			{
				this.graphPlotControl.RpmVisible = value;
			}
			get
			{
				return this.graphPlotControl.RpmVisible;
			}
		}

		/// <summary>
		/// Sets the DigitalISVisible
		/// </summary>
		public bool DigitalISVisible
		{
			set
			{
				this.graphPlotControl.DigitalISVisible = value;
			}
		}

		/// <summary>
		/// Calculates the left margin based on the number of traces displayed
		/// If we are displaying only one trace we do not display the left margin.
		/// </summary>
		public int LeftMargin
		{
			get
			{
				int leftMargin = this.leftMargin;
				if (this.displayOnlyTraceId == null)
				{
					if(this.scopeSettings != null && this.scopeSettings.Traces != null)
					{
						// Each displayed trace gets its own label column. In single-trace mode one
						// column width is used.
						leftMargin = leftMargin * this.numberOfTracesDisplayed;
					}
				}
				return leftMargin;
			}
		}
		/// <summary>
		/// Calculates the top margin based upon the border height
		/// </summary>
		protected int TopMargin
		{
			get
			{
				return this.borderHeight;
			}
		}

		/// <summary>
		/// Calculates the bottom margin based upon the sweep labels and border height
		/// </summary>
		protected int BottomMargin
		{
			get
			{
				return this.SweepLabelHeight + this.borderHeight;
			}
		}

		/// <summary>
		/// Calculates the right margin based upon the zero grabbers
		/// </summary>
		protected int RightMargin
		{
			get
			{
				return this.rightMargin;
			}
		}

        /// <summary>
		/// Indicates whether to show or not hide the sweep labels.
		/// </summary>
		public bool DisplaySweepLabels
        {
			set
			{
				this.displaySweepLabels = value;
				// The band reserves the border plus the fixed label height, or nothing when labels
				// are hidden. Example: 1 + 20 = 21 px.
				this.sweepHeight = value ? this.borderHeight + this.sweepLabelFixedHeight : 0;
			}
			get
			{
				return this.displaySweepLabels;
			}
		}

		/// <summary>
		/// Returns the sweep height label for the bottom of the plot
		/// reserved for the sweep labels.
		/// </summary>
		public int SweepLabelHeight
		{
			get
			{
				return this.sweepHeight;
			}
		}

		public bool ZeroGrabberIsDragging
		{
			set
			{
				this.zeroGrabberIsDragging = value;
			}
			get
			{
				return zeroGrabberIsDragging;
			}
		}

		/// <summary>
		/// Returns the drag position of the drag zero grabber.
		/// </summary>
		public int ZeroGrabberDragPosition
		{
			set
			{
				this.zeroGrabberDragPosition = value;
			}
			get
			{
				return this.zeroGrabberDragPosition;
			}
		}

		/// <summary>
		/// Returns the zero line grabber's trace.
		/// </summary>
		public TraceId ZeroGrabberTraceId
		{
			set
			{
				this.zeroGrabberTraceId = value;
			}
			get
			{
				return this.zeroGrabberTraceId;
			}
		}

		/// <summary>
		/// Calculates the Margin to the plot window 
		/// </summary>
		public int MarginToPlotWindow
		{
			get
			{
				return borderHeight;
			}
		}

		/// <summary>
		/// Expose the Graph Plot Control
		/// </summary>
		public GraphPlotControl GraphPlotControl
		{
			get
			{
				return this.graphPlotControl;
			}
			set
			{
                this.graphPlotControl = value;
			}
		}

		/// <summary>
		/// Sets the trace z-order. The graph control uses the Z-order to 
		/// check for mouse down events on zero lines in an orders to prevent 
		/// z-order bleeding.
		/// </summary>
		public Dortatro.Scope.Common.Library.TraceZOrder TraceZOrder
		{
			set
			{
				this.traceZOrder = value;
				this.graphPlotControl.TraceOrder = value;
			}
		}

		/// <summary>
		/// Sets the cursor z-order. The graph control uses the Z-order to 
		/// check for mouse down events on cursor in an orders to prevent
		/// z-order bleeding.
		/// </summary>
		public CursorZOrder CursorZOrder
		{
			get
			{
				return this.cursorZOrder;
			}
			set
			{
				if (this.cursorZOrder != null)
				{
					// The old z-order is unsubscribed so that a replaced instance no longer
					// triggers repaints here and a handler is not added twice.
					this.cursorZOrder.CursorZOrderChanged -= new CursorZOrderChangedEventHandler(this.OnCursorZOrderChanged);
				}
				this.cursorZOrder = value;
				if (this.cursorZOrder != null)
				{
					this.cursorZOrder.CursorZOrderChanged += new CursorZOrderChangedEventHandler(this.OnCursorZOrderChanged);
				}
				this.graphPlotControl.CursorZOrder = value;
			}
		}

		/// <summary>
		/// A cursor z-order event changed listener will try to update its graphical
		/// representation for cursor.
		/// </summary>
		private void OnCursorZOrderChanged(object sender, CursorZOrderChangedEventArgs args)
		{
			// The z-order is stored as the id's of cursors in the display from top to bottom
			// We need to get the grabber rect from the graph control that is associated
			// with that cursor id.
			foreach (Cursor cursor in this.scopeSettings.Cursors)
			{
				// Only enabled cursors whose id matches the raised id are repainted. The loop does
				// not stop at the first match, so duplicate ids would each invalidate their own
				// rectangle.
				if (cursor.Enabled.Value && args.CursorId.Equals(cursor.Id))
				{
					// Cursor ids are 1-based and grabber slots are 0-based, so cursor id 1 maps to
					// cursorGrabbers[0].
					int index = cursor.Id.Value - 1;
					
					// The bounds check keeps a cursor id beyond the grabber array from throwing.
					// Such a cursor is simply not repainted.
					if (index >= 0 && index < this.cursorGrabbers.Length)
					{
						// This causes the graph control to reprint the cursor
						this.Invalidate(this.cursorGrabbers[index]);
					}
				}
			}
		}
		#endregion
		#region Dispose overrides
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// dispose the font
				if(this.fontSweepLabel != null)
				{
					// The field is set to null after disposal so that a repeated Dispose does not
					// dispose the font twice.
					this.fontSweepLabel.Dispose();
					this.fontSweepLabel = null;
				}

			}
			base.Dispose( disposing );
		}
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.graphPlotControl = new Dortatro.Scope.Presentation.Graph.GraphPlotControl();

            this.SuspendLayout();
			// 
			// graphPlotControl
			// 
			this.graphPlotControl.Location = new System.Drawing.Point(16, 3);
			this.graphPlotControl.Name = "graphPlot";
			this.graphPlotControl.Size = new System.Drawing.Size(120, 144);
			this.graphPlotControl.TabIndex = 0;
			// 
			// GraphControl
			//
            this.BackColor = Color.LightGray;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.graphPlotControl);
			this.Name = "graphFrameControl";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
