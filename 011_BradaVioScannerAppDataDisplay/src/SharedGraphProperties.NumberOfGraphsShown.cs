namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// How many graphs the scanner's graph view shows at once (003).
    /// </summary>
    public partial class SharedGraphProperties
    {
        private int m_numberOfGraphsShown = 4;

        public int NumberOfGraphsShown
        {
            get { return m_numberOfGraphsShown; }
            set
            {
                if (m_numberOfGraphsShown != value)
                {
                    m_numberOfGraphsShown = value;
                    OnPropertyChanged("NumberOfGraphsShown");
                }
            }
        }
    }
}
