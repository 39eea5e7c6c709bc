// Stand-in for the maker's LineControl contracts library, which cannot be had: the enumerations the
// proxy passes on. Each has a member for 0, so a default value serializes.
namespace Cyretix.As.Oib.SiplacePro.LineControl.Contracts
{
    /// <summary>
    /// The conveyor lanes of a line or station.
    /// </summary>
    public enum ConveyorLanes
    {
        None = 0,
        Left = 1,
        Right = 2,
        Both = 3
    }

    public enum IntegrityCheckMode
    {
        None = 0
    }

    public enum IntegrityCheckModeForRepartitioning
    {
        None = 0
    }

    public enum DownloadProcessingOptions
    {
        None = 0
    }

    public enum UpdateModeComponentLibrary
    {
        None = 0
    }
}
