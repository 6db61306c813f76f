using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    // This class handles all interactions with the native APIs for custom native ad formats on
    // behalf of the CustomNativeTemplate unity object.
    public interface ICustomNativeTemplateClient
    {
        // Returns the ID of the template.
        string GetTemplateId();

        // Returns the byte[] data represented by the asset corresponding to the key.
        byte[] GetImageByteArray(string key);

        // Gets the list of asset names to be expected as part of the native custom format 
        // ad.
        List<string> GetAvailableAssetNames();

        // Gets the value as string corresponding to the key.
        string GetText(string key);

        // Simulate click on the native template view.
        void PerformClick(string assetName);

        // Record impression for native template.
        void RecordImpression();
    }
}
