using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
  /// <summary>
  /// Business rules for a trace's grid (raster) spacing. It clamps the spacing to the scale limits
  /// and keeps it proportional when the scale changes.
  /// </summary>
  public class ChangeTraceRasterSpacing
  {
    #region Instance Variables

    /// <summary>
    /// Event for OnTraceRasterSpacingChangeEvent event
    /// </summary>
    public event TraceRasterSpacingChangeEvent OnTraceRasterSpacingChangeEvent;

    private TraceScaleChangeEvent traceScaleChangeEvent;  // Handle for Wire into and OnTraceScaleChangeEvent method

    #endregion

    #region Constructors

    /// <summary>
    /// Class constructor
    /// </summary>
    public ChangeTraceRasterSpacing()
    {
      traceScaleChangeEvent = new TraceScaleChangeEvent(OnTraceScaleChangeEvent);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Executes business rules for Changing Trace RasterSpacing
    /// </summary>
    /// <param name="rasterSpacing">The TraceRasterSpacing to replace existing</param>
    /// <param name="eventArgs">Event argument containing all info about the change</param>
    public void Execute(TraceRasterSpacing rasterSpacing, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trace trace1 = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];
      
      // Validate the RasterSpacing against new scale limits
      if (rasterSpacing.Value < (-trace1.Scale.FullScaleValue))
      {
        // The spacing is clamped to plus or minus FullScaleValue. The argument object itself is
        // changed, so the caller sees the clamped value.
        rasterSpacing.Value = (-trace1.Scale.FullScaleValue);
      }
      else if (rasterSpacing.Value > (trace1.Scale.FullScaleValue))
      {
        rasterSpacing.Value = (trace1.Scale.FullScaleValue);
      }

      // Change RasterSpacing
      trace1.RasterSpacing.Value = rasterSpacing.Value;
    
      // Fire TraceRasterSpacingChangeEvent
      if (OnTraceRasterSpacingChangeEvent != null)
      {
        OnTraceRasterSpacingChangeEvent(this, eventArgs);
      }
    }

    /// <summary>
    /// TraceScaleChangeEvent parameter property. 
    /// </summary>
    /// <value>
    /// Gets parameter for the TraceScaleChange event.
    /// </value>
    public TraceScaleChangeEvent TraceScaleChangeEvent
    {
      get
      {
        return (this.traceScaleChangeEvent);
      }
    }


    /// <summary>
    /// Handle the OnTraceScaleChangeEvent event. 
    /// </summary>
    /// <param name="changeTraceScale">The class invoking the event</param>
    /// <param name="eventArgs">Event argument indicating trace and prior scope settings</param>
    private void OnTraceScaleChangeEvent(object changeTraceScale, ScopeSettingsChangeEventArgs eventArgs)
    {
      Trace currentTrace = eventArgs.NewScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];
      Trace previousTrace = eventArgs.PreviousScopeSettings.Traces[eventArgs.TraceIdThatCausedChange];

      // A previous full scale of zero would cause a division by zero. In that case the spacing is
      // left unchanged and no event is fired.
      if (previousTrace.Scale.FullScaleValue != 0)
      {
        // Keep trace raster the same percentage of fullscale counts
        currentTrace.RasterSpacing.Value = (previousTrace.RasterSpacing.Value * currentTrace.Scale.FullScaleValue / previousTrace.Scale.FullScaleValue);

        // Fire TraceRasterSpacingChangeEvent
        if (OnTraceRasterSpacingChangeEvent != null)
        {
          OnTraceRasterSpacingChangeEvent(this, eventArgs);
        }
      }
    }

    #endregion
  }
}
