// Stand-in for Unity's Android permissions (UnityEngine.Android): there is no device here, so every
// permission counts as granted and nothing is requested.
namespace UnityEngine.Android
{
    public struct Permission
    {
        public const string CoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
        public const string ExternalStorageRead = "android.permission.READ_EXTERNAL_STORAGE";
        public const string ExternalStorageWrite = "android.permission.WRITE_EXTERNAL_STORAGE";

        public static bool HasUserAuthorizedPermission(string permission)
        {
            return true;
        }

        public static void RequestUserPermission(string permission)
        {
        }
    }
}
