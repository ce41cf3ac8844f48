/*
 * Model behind a PID's graph settings. It is loaded from an IGraphablePidSettings and
 * IPidAttributes pair and exposes trigger and scale values as bindable properties with change
 * notification. It offers Update, plus Updated and DataSourceChanged events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DortaTro.Interfaces.PidDataDisplay.Model
{
    public interface IGraphSettingsModel : INotifyPropertyChanged
    {
        #region Public Events

        event EventHandler Updated;

        event EventHandler DataSourceChanged;

        #endregion Public Events

        #region Public Properties

        string PidName { get; }
        bool IsSmartPid { get; }

        /// <summary>
        /// IGraphablePidSettings carries the same three trigger values through GetTrigger and
        /// UpdateTrigger.
        /// </summary>
        bool IsTriggerOn { get; set; }
        double TriggerMin { get; set; }
        double TriggerMax { get; set; }

        bool IsPreciseTrigger { get; }

        bool IsAutoScaleOn { get; set; }

        double ScaleMin { get; set; }
        double ScaleMax { get; set; }

        bool IsAutoScaleConfigurable { get; }

        IEnumerable<string> ListOfOptions { get; }

        #endregion Public Properties

        #region Public Methods

        void SetGraphablePidSettings(IGraphablePidSettings settings, IPidAttributes attributes);

        void Update();

        #endregion Public Methods
    }
}
