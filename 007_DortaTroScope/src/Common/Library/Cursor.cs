namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [Serializable]
    public class CursorId : IComparable<CursorId>
    {
        private int m_id;

        public CursorId()
        {
            m_id = 0;
        }
        public CursorId(int id)
        {
            m_id = id;
        }
        public CursorId(CursorId id)
        {
            m_id = id.m_id;
        }

        /// <summary>
        /// Saved as attribute "V" of its element.
        /// </summary>
        [XmlAttribute("V")]
        public int Value
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public override string ToString()
        {
            return m_id.ToString();
        }
        /// <summary>
        /// Equality is by value. CursorZOrder depends on this for Remove and Contains with
        /// different CursorId instances.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retVal = false;
            CursorId id = obj as CursorId;
            if (id != null)
            {
                retVal = m_id.Equals(id.m_id);
            }
            return retVal;
        }
        public override int GetHashCode()
        {
            return m_id.GetHashCode();
        }
        /// <summary>
        /// obj must not be null.
        /// </summary>
        public int CompareTo(CursorId obj)
        {
            return m_id.CompareTo(obj.m_id);
        }
    }

    /// <summary>
    /// Cursor position in seconds from the left edge of the sweep.
    /// </summary>
    [Serializable]
    public class CursorPosition : GenericPosition<double>
    {
        public CursorPosition()
            : base(0.0)
        { }
        public CursorPosition(double position)
            : base(position)
        { }
        public CursorPosition(CursorPosition position)
            : base(position)
        { }
    }

    [Serializable]
    public class CursorEnabled : IComparable<CursorEnabled>
    {
        private bool m_enabled;

        public CursorEnabled()
        {
            m_enabled = false;
        }
        public CursorEnabled(bool enabled)
        {
            m_enabled = enabled;
        }
        public CursorEnabled(CursorEnabled enabled)
        {
            m_enabled = enabled.m_enabled;
        }

        /// <summary>
        /// Changes this instance in place. Every holder of the same CursorEnabled sees the change.
        /// </summary>
        public void Switch()
        {
            m_enabled = !m_enabled;
        }
        [XmlAttribute("V")]
        public bool Value
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
        public override string ToString()
        {
            return m_enabled.ToString();
        }
        public override bool Equals(object obj)
        {
            bool retVal = false;
            CursorEnabled enabled = obj as CursorEnabled;
            if (enabled != null)
            {
                retVal = m_enabled.Equals(enabled.m_enabled);
            }
            return retVal;
        }
        public override int GetHashCode()
        {
            return m_enabled.GetHashCode();
        }
        public int CompareTo(CursorEnabled obj)
        {
            return m_enabled.CompareTo(obj.m_enabled);
        }
    }

    /// <summary>
    /// A vertical time cursor of the scope display.
    /// </summary>
    [Serializable]
    public class Cursor
    {
        private CursorId m_id;
        private CursorPosition m_position;
        private CursorEnabled m_enabled;
        private bool m_isModifiablePosition;

        public Cursor()
        {
            m_id = new CursorId(0);
            m_position = new CursorPosition(0.0);
            m_enabled = new CursorEnabled(false);
            m_isModifiablePosition = true;
        }
        public Cursor(int id, double position)
        {
            m_id = new CursorId(id);
            m_position = new CursorPosition(position);
            m_enabled = new CursorEnabled(false);
            m_isModifiablePosition = true;
        }
        /// <summary>
        /// Copies id, position and enabled into new objects, so changing the copy leaves the
        /// original alone.
        /// </summary>
        public Cursor(Cursor cursor)
        {
            m_id = new CursorId(cursor.m_id);
            m_position = new CursorPosition(cursor.m_position);
            m_enabled = new CursorEnabled(cursor.m_enabled);
            m_isModifiablePosition = cursor.m_isModifiablePosition;
        }

        [XmlElement("Id")]
        public CursorId Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        [XmlElement("P")]
        public CursorPosition Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        [XmlElement("E")]
        public CursorEnabled Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        /// <summary>
        /// Not saved. A loaded cursor is modifiable because the constructor sets it.
        /// </summary>
        [XmlIgnore]
        public bool IsModifiablePosition
        {
            get { return m_isModifiablePosition; }
            set { m_isModifiablePosition = value; }
        }

        public override string ToString()
        {
            return m_id.ToString() + ", " + m_position.ToString() + ", " + m_enabled.ToString();
        }
        /// <summary>
        /// IsModifiablePosition takes no part in equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            Cursor cursor = obj as Cursor;
            return cursor != null && m_id.Equals(cursor.m_id) && m_position.Equals(cursor.m_position) && m_enabled.Equals(cursor.m_enabled);
        }
        /// <summary>
        /// Hashing on the id alone fits Equals, since equal cursors have equal ids.
        /// </summary>
        public override int GetHashCode()
        {
            return m_id.GetHashCode();
        }
    }

    /// <summary>
    /// The two cursors of a ScopeSettings. They are shown and hidden together (AllEnabled).
    /// </summary>
    [Serializable]
    public class CursorList : List<Cursor>
    {
        /// <summary>
        /// AllEnabled is not saved. After loading it reads false while each cursor keeps its own
        /// saved Enabled.
        /// </summary>
        private CursorEnabled m_allEnabled = new CursorEnabled(false);

        public CursorList()
        {
        }

        /// <summary>
        /// Two cursors at a quarter and three quarters of the sweep.
        /// </summary>
        public CursorList(double sweepSeconds)
        {
            // E.g. a 0.02 s sweep puts cursor 1 at 0.005 s and cursor 2 at 0.015 s.
            Add(new Cursor(1, sweepSeconds * 0.25));
            Add(new Cursor(2, sweepSeconds * 0.75));
        }

        public CursorList(CursorList cursors)
        {
            foreach (Cursor cursor in cursors)
            {
                Add(new Cursor(cursor));
            }
            // Copied, so switching one list's AllEnabled cannot touch the other.
            m_allEnabled = new CursorEnabled(cursors.m_allEnabled);
        }

        /// <summary>
        /// Shows or hides every cursor.
        /// </summary>
        [XmlIgnore]
        public CursorEnabled AllEnabled
        {
            get { return m_allEnabled; }
            set
            {
                // Fresh copies for the list and for each cursor, so a later Switch on one affects
                // neither the others nor the caller's instance.
                m_allEnabled = new CursorEnabled(value);
                foreach (Cursor cursor in this)
                {
                    cursor.Enabled = new CursorEnabled(value);
                }
            }
        }

        public Cursor this[CursorId id]
        {
            // Matches on the id value. A null id or an unknown id gives null.
            get { return (id == null) ? null : Find(c => c.Id.Value == id.Value); }
        }

        public new Cursor this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }

        /// <summary>
        /// The cursor spacing as a frequency with its unit (Hz, kHz or MHz); "---" for no
        /// spacing.
        /// </summary>
        public void FormatSecondsAsFrequency(double seconds, out string frequency, out string units)
        {
            // The unit stays Hz even when the frequency is "---".
            units = Properties.Resources.TraceScaleHertz;
            // Zero, negative and NaN spacing show "---". Positive infinity gives "0.00" Hz.
            if (seconds <= 0.0 || double.IsNaN(seconds))
            {
                frequency = "---";
                return;
            }
            // E.g. 0.0005 s is 2000 Hz, shown as "2.00" kHz, and 0.0000005 s is "2.00" MHz. "f2"
            // uses the current culture's decimal separator.
            double hertz = 1.0 / seconds;
            if (hertz >= 1000000.0)
            {
                frequency = (hertz / 1000000.0).ToString("f2");
                units = "MHz";
            }
            else if (hertz >= 1000.0)
            {
                frequency = (hertz / 1000.0).ToString("f2");
                units = Properties.Resources.TraceScaleKilohertz;
            }
            else
            {
                frequency = hertz.ToString("f2");
            }
        }
    }

    public class CursorZOrderChangedEventArgs : EventArgs
    {
        private CursorId m_cursorId;

        public CursorZOrderChangedEventArgs(CursorId cursorId)
        {
            m_cursorId = cursorId;
        }

        public CursorId CursorId
        {
            get { return m_cursorId; }
        }
    }

    /// <summary>
    /// Draw order of the cursors; the last one is drawn on top and grabbed first.
    /// </summary>
    public class CursorZOrder
    {
        private List<CursorId> m_zorder = new List<CursorId>();

        public event CursorZOrderChangedEventHandler CursorZOrderChanged;

        public CursorZOrder()
        {
        }

        public IEnumerable<CursorId> ZOrderBottomToTop
        {
            // Returns a copy, so callers may enumerate while the order changes.
            get { return new List<CursorId>(m_zorder); }
        }

        public IEnumerable<CursorId> ZOrderTopToBottom
        {
            get
            {
                List<CursorId> list = new List<CursorId>(m_zorder);
                list.Reverse();
                return list;
            }
        }

        public void MoveToTop(CursorId id)
        {
            if (id != null)
            {
                // Remove matches by value, so any CursorId with the same value is moved. An
                // unknown id is simply added on top. The event fires even when the id was already
                // on top.
                m_zorder.Remove(id);
                m_zorder.Add(id);
                if (CursorZOrderChanged != null)
                {
                    CursorZOrderChanged(this, new CursorZOrderChangedEventArgs(id));
                }
            }
        }

        /// <summary>
        /// Keeps the order of known cursors, drops removed ones and puts new ones on top.
        /// </summary>
        public void SynchronizeWithCursors(CursorList cursors)
        {
            if (cursors == null)
            {
                return;
            }
            // Drops ids whose value matches no cursor in the list.
            m_zorder.RemoveAll(id => cursors[id] == null);
            foreach (Cursor cursor in cursors)
            {
                if (!m_zorder.Contains(cursor.Id))
                {
                    // A copy is stored, so later changes to the cursor's own Id leave the order
                    // untouched. New cursors go on top in list order, the last one topmost.
                    m_zorder.Add(new CursorId(cursor.Id));
                }
            }
        }
    }
}
