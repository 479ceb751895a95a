// Stand-in for the asset bundle manager plug-in (namespace AssetBundles.AssetBundleEntities): the
// record of one asset the scripts asked for, kept because there is no asset server to fetch from.
using System;

namespace AssetBundles.AssetBundleEntities
{
    public class AssetRequest
    {
        public AssetRequest(string assetBundleName, string assetName, Type assetType)
        {
            AssetBundleName = assetBundleName;
            AssetName = assetName;
            AssetType = assetType;
        }

        public string AssetBundleName { get; private set; }
        public string AssetName { get; private set; }
        public Type AssetType { get; private set; }

        public override string ToString()
        {
            return AssetBundleName + "/" + AssetName + " (" + (AssetType != null ? AssetType.Name : "?") + ")";
        }
    }
}
