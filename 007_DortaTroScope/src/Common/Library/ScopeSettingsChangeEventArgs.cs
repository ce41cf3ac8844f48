using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Scope settings change event arguments
    /// </summary>
    public class ScopeSettingsChangeEventArgs
    {
        /// <summary>
        /// The new scope settings
        /// </summary>
        private ScopeSettings m_NewScopeSettings;

        /// <summary>
        /// The previous scope settings
        /// </summary>
        private ScopeSettings m_PreviousScopeSettings;

        /// <summary>
        /// At most one of TraceId and CursorId is set at construction. The other keeps its default
        /// value.
        /// </summary>
        private TraceId m_TraceId;
        private CursorId m_CursorId;
        private bool m_validateOnly = true;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="current">The current scope settings</param>
        public ScopeSettingsChangeEventArgs(bool validateOnly, ScopeSettings current, ScopeSettings previous)
        {
            // This overload sets neither a trace nor a cursor, so both keep their default values.
            m_validateOnly = validateOnly;
            m_NewScopeSettings = current;
            m_PreviousScopeSettings = previous;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="current">The current scope settings</param>
        /// <param name="traceId">The trace ID</param>
        public ScopeSettingsChangeEventArgs(bool validateOnly, ScopeSettings current, ScopeSettings previous, TraceId traceId)
        {
            m_validateOnly = validateOnly;
            m_NewScopeSettings = current;
            m_PreviousScopeSettings = previous;
            m_TraceId = traceId;
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="current">The current scope settings</param>
        /// <param name="cursorId">The cursor ID</param>
        public ScopeSettingsChangeEventArgs(bool validateOnly, ScopeSettings current, ScopeSettings previous, CursorId cursorId)
        {
            m_validateOnly = validateOnly;
            m_NewScopeSettings = current;
            m_PreviousScopeSettings = previous;
            m_CursorId = cursorId;
        }

        /// <summary>
        /// Validate only
        /// </summary>
        public bool ValidateOnly
        {
            get { return m_validateOnly; }
        }

        /// <summary>
        /// Get the scope settings
        /// </summary>
        public ScopeSettings NewScopeSettings
        {
            get { return m_NewScopeSettings; }
        }

        /// <summary>
        /// Get the previous scope settings
        /// </summary>
        public ScopeSettings PreviousScopeSettings
        {
            get { return m_PreviousScopeSettings; }
        }

        /// <summary>
        /// Get the trace ID that caused the change
        /// </summary>
        public TraceId TraceIdThatCausedChange
        {
            get { return m_TraceId; }
            // The trace that caused the change can be reassigned after construction. The cursor
            // can only be given through its constructor.
            set { m_TraceId = value; }
        }
        
        /// <summary>
        /// Get the cursor ID that caused the change
        /// </summary>
        public CursorId CursorIdThatCausedChange
        {
            get { return m_CursorId; }
        }
    }
}
