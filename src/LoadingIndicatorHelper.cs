/// <summary>
/// Shows and hides the loading indicator, the device's progress dialog.
/// </summary>
public static class LoadingIndicatorHelper
{
    public static void ShowIndicator(string title, string message)
    {
        EtceteraAndroid.showProgressDialog(title, message);
    }

    public static void HideIndicator()
    {
        EtceteraAndroid.hideProgressDialog();
    }
}
