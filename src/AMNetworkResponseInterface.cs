/*
 * The callback of one ad-network lookup: AMNetworkManager calls one of these when the server's
 * reply has been read. AMScene implements it.
 */

public interface AMNetworkResponseInterface
{
	void OnRequestFailed(RequestedAdType requestedAdType, int sceneIndex);
	void OnRequestSucceedWithScene(RequestedAdType requestedAdType, int sceneIndex, CAScene scene);
}
