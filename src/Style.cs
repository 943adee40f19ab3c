namespace RentaRio;

/// <summary>
/// The app's own resources, merged last in App.xaml; the shared ones come from Common.
/// </summary>
public class Style : ResourceDictionary
{
}
