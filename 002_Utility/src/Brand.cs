/// <summary>
/// The brand an application is uploaded under (AdInitializer.ApplicationUploadBrand).
/// </summary>
public enum Brand
{
}
