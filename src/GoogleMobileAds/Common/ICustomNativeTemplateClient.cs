/*
 * Contract for reading a custom native template ad, namely its template id, asset names, and text
 * and image bytes by key, plus reporting clicks and impressions.
 */
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        String GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
