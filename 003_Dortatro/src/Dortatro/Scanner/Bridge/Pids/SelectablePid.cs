namespace DortaTro.Scanner.Bridge.Pids
{
    /// <summary>
    /// One Pid of the engine's custom Pid list and whether it is selected for reading.
    /// </summary>
    public class SelectablePid
    {
        private readonly int pidId;
        private readonly string name;
        private bool selected;

        public SelectablePid(int pidId, string name, bool selected)
        {
            this.pidId = pidId;
            this.name = name;
            this.selected = selected;
        }

        public int PidId
        {
            get { return pidId; }
        }

        public string Name
        {
            get { return name; }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
    }
}
