namespace UpdateTests
{
    /// <summary>
    /// Run once in the tests' host domain to make it the domain's entry assembly; does nothing.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            return 0;
        }
    }
}
