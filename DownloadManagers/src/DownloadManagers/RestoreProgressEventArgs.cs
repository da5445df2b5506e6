using System;
using RestoreSystem.DataObjects;

namespace DownloadManagers
{
    /// <summary>
    /// Progress report a download manager passes to its BackgroundWorker: the size it concerns
    /// (0 when none) and the plan item it is about (null for whole-process steps).
    /// </summary>
    public abstract class RestoreProgressEventArgs : EventArgs
    {
        protected readonly long size;

        protected RestoreProgressEventArgs(long size, PlanItem planItem)
        {
            this.size = size;
            PlanItem = planItem;
        }

        public PlanItem PlanItem { get; private set; }
    }

    public class CreateTempDirectoryStartedEventArgs : RestoreProgressEventArgs
    {
        public CreateTempDirectoryStartedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class CreateTempDirectoryFinishedEventArgs : RestoreProgressEventArgs
    {
        public CreateTempDirectoryFinishedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class CreateTempDirectoryFailedEventArgs : RestoreProgressEventArgs
    {
        public CreateTempDirectoryFailedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class DecryptStartedEventArgs : RestoreProgressEventArgs
    {
        public DecryptStartedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class DeleteTempDirectoryStartedEventArgs : RestoreProgressEventArgs
    {
        public DeleteTempDirectoryStartedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class DeleteTempDirectoryFinishedEventArgs : RestoreProgressEventArgs
    {
        public DeleteTempDirectoryFinishedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class DeleteTempDirectoryFailedEventArgs : RestoreProgressEventArgs
    {
        public DeleteTempDirectoryFailedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class DirectoryProcessStartedEventArgs : RestoreProgressEventArgs
    {
        public DirectoryProcessStartedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class DirectoryProcessFinishedEventArgs : RestoreProgressEventArgs
    {
        public DirectoryProcessFinishedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class FilePartProcessStartedEventArgs : RestoreProgressEventArgs
    {
        public FilePartProcessStartedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class FilePartProcessFinishedEventArgs : RestoreProgressEventArgs
    {
        public FilePartProcessFinishedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class FileProcessStartedEventArgs : RestoreProgressEventArgs
    {
        public FileProcessStartedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class FileProcessFinishedEventArgs : RestoreProgressEventArgs
    {
        public FileProcessFinishedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class FileRestoreFinishedEventArgs : RestoreProgressEventArgs
    {
        public FileRestoreFinishedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }

        public long FileSize { get { return size; } }
    }

    public class MoveToSaveLocationStartedEventArgs : RestoreProgressEventArgs
    {
        public MoveToSaveLocationStartedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class MoveToSaveLocationFinishedEventArgs : RestoreProgressEventArgs
    {
        public MoveToSaveLocationFinishedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class MoveToSaveLocationFailedEventArgs : RestoreProgressEventArgs
    {
        public MoveToSaveLocationFailedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class PreparePlanStartedEventArgs : RestoreProgressEventArgs
    {
        public PreparePlanStartedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class PreparePlanFinishedEventArgs : RestoreProgressEventArgs
    {
        public PreparePlanFinishedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class PreparePlanFailedEventArgs : RestoreProgressEventArgs
    {
        public PreparePlanFailedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class RestoreProcessStartedEventArgs : RestoreProgressEventArgs
    {
        public RestoreProcessStartedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class RestoreProcessFinishedEventArgs : RestoreProgressEventArgs
    {
        public RestoreProcessFinishedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }

    public class RestoreProcessFailedEventArgs : RestoreProgressEventArgs
    {
        public RestoreProcessFailedEventArgs(long size, PlanItem planItem) : base(size, planItem) { }
    }
}
