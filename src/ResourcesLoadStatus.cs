/// <summary>
/// Stages of resource loading: idle, loading parameters, waiting for the cache system, downloading
/// contents, then all done.
/// </summary>
public enum ResourcesLoadStatus {
	Sleeping = 0,
	PreparingToLoadParams = 1,
	ParamsLoadedSuccess = 2,
	ParamsLoadedError = 3,
	ParamsLoaderDone = 4,
	WaitingForCacheSystem = 5,
	PreparingToDownloadContents = 6,
	DownloadingContents = 7,
	DownloadingContentsError = 8,
	DownloadingContentsSuccess = 9,
	DownloadingContentsDone = 10,
	AllDone = 11,
}
