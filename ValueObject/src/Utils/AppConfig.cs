namespace Utils
{
    /// <summary>
    /// Holds the application's error log, under WorkRoot\Log.
    /// </summary>
    public class AppConfig
    {
        public static FileLog errorLog;

        public static void CreateInstance()
        {
            errorLog = new FileLog(Config.WorkRoot + "Log", "Error.txt", 0x100000 * 10);
        }
    }
}
