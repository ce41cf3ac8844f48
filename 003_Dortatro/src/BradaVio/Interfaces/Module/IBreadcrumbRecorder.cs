namespace BradaVio.Interfaces.Module
{
    /// <summary>
    /// Records what a module did with the vehicle (its trace) and the trouble codes it read.
    /// </summary>
    public interface IBreadcrumbRecorder
    {
        void AddBreadcrumbInformation(string information);
        void StartNewCodeBatch(string batchDescription);
        void AddCode(string code, string description);
    }
}
