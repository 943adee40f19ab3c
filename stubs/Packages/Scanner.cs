// Stand-in for the barcode scanner device. The scanner works as a keyboard: it types the code it
// reads into the focused Entry and ends with Enter, so the app needs nothing from it but Init(),
// which has no device to wake here.
namespace Scanner;

public interface IScannerService
{
    void Init();
}

public class ScannerService : IScannerService
{
    public void Init()
    {
    }
}
