/*
 * Builds the storage paths for downloaded bundles under Application.persistentDataPath, creating
 * each folder on access through EnsurePath so callers can read or write without checking first;
 * the config file path only ensures its parent root folder.
 */
using UnityEngine;
using System.IO;

namespace TORVILOR
{
    public class AssetsBundlePathSetting
    {
        public static string AssetsBundleRootPath
        {
            //资源管理器data存储路径：Data/AssetsBundle
            get
            {
				return EnsurePath(Application.persistentDataPath + "/AssetsBundle");
            }
        }

        public static string ConfigDataFilePath
        {
            //资源管理器自身data存储路径：Data/AssetsBundle/ConfigData.assetbundle
            get
            {
                // Only the root folder is created here; the file itself may not exist.
                return AssetsBundleRootPath + "/ConfigData.assetbundle";
            }
        }

        public static string ModelPath
        {
            //模型层data存储路径：Data/AssetsBundle/Model
            get
            {
                return EnsurePath(AssetsBundleRootPath + "/Model");
            }
        }

        public static string ScenePath
        {
            //场景层data存储路径：Data/AssetsBundle/Scene
            get
            {
                return EnsurePath(AssetsBundleRootPath + "/Scene");
            }
        }

        public static string UIPath
        {
            //UI层data存储路径：Data/AssetsBundle/UI
            get
            {
                return EnsurePath(AssetsBundleRootPath + "/UI");
            }
        }

        /// <summary>
        /// An existing folder is left as is, and CreateDirectory also makes any missing parent
        /// folders.
        /// </summary>
        public static string EnsurePath(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        public static void EnsureAllPath()
        {
            // Reads each folder property only for the side effect of creating it; the values are
            // discarded.
            string path;

            //模型
            path = ModelPath;
            //UI
            path = UIPath;
            //场景
            path = ScenePath;
        }
    }
}
