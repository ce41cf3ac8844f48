/*
 * Maps the two script stages onto the instruction-file types of one MaintenanceFileProcessor built
 * on the package folder. Callers first ask HasScript for a stage and then RunScript it with a
 * drive letter; both go through ToFileType, so the two calls always agree on which file they use.
 */
namespace TALTANOR.Update
{
    using TALTANOR.Update.ThirdPartyWrapper;

    /// <summary>
    /// The maintenance scripts of an extracted package (maintenance.txt before the install,
    /// finalize.txt after it), run by MaintenanceFileProcessor.
    /// </summary>
    internal class PackageScripts
    {
        internal enum ScriptStage
        {
            PreInstall,
            PostInstall
        }

        private readonly MaintenanceFileProcessor processor;

        public PackageScripts(string packageFolder)
        {
            processor = new MaintenanceFileProcessor(packageFolder);
        }

        public bool HasScript(ScriptStage stage)
        {
            return processor.InstructionFileExists(ToFileType(stage));
        }

        public void RunScript(ScriptStage stage, string driveLetter)
        {
            processor.ProcessInstructions(ToFileType(stage), driveLetter);
        }

        private static MaintenanceFileProcessor.InstructionFileType ToFileType(ScriptStage stage)
        {
            // PreInstall maps to Maintenance; every other stage, of which PostInstall is the only
            // one, maps to Finalization.
            return stage == ScriptStage.PreInstall
                ? MaintenanceFileProcessor.InstructionFileType.Maintenance
                : MaintenanceFileProcessor.InstructionFileType.Finalization;
        }
    }
}
