namespace TelreRo.HomeManager.Common
{
    /// <summary>
    /// What the user has selected, shared by the forms.
    /// </summary>
    public static class ApplicationModel
    {
        public static int SelectedAssetId { get; set; }
    }
}
