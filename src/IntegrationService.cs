/*
 * Thin pass-through to SdkNative for softphone integration: connecting to and disconnecting from
 * the connecter, reporting readiness and querying focus. It keeps no state of its own.
 */
namespace GalveVel
{
    internal class IntegrationService : IIntegrationService
    {
        public bool ConnectToIxmerenConnecter(string guid, string softphoneName) 
            => SdkNative.Ixmeren_ConnectToIxmerenConnecter(guid, softphoneName);

        public void DisconnectFromIxmerenConnecter() 
            => SdkNative.Ixmeren_DisconnectFromIxmerenConnecter();

        public void SetSoftphoneReady(bool isReady) 
            => SdkNative.Ixmeren_SetSoftphoneReady(isReady);

        public bool IsSoftphoneInFocus() 
            => SdkNative.Ixmeren_IsSoftphoneInFocus();
    }
}
