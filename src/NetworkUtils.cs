/// <summary>
/// To check Network connection.
/// </summary>
public static class NetworkUtils
{
   /// <summary>
   /// To check if internet is connected.
   /// </summary>
   /// <returns>Returns true if internet is connected else false.</returns>
   public static bool IsInternetConnected()
   {
      // Passes on cServerHelper's check with no caching.
      return Singleton<cServerHelper>.Instance.CheckInternet();
   }

   /// <summary>
   /// To check if connection error occurred due to lossy connection.
   /// </summary>
   /// <returns>Returns true if any connection error occurred due lossy connection else false.</returns>
   public static bool IsConnectionError()
   {
      // Reads the error handler's connectionError flag as it is at the time of the call.
      return Singleton<cErrorHandler>.Instance.connectionError;
   }
}
