namespace BXFSDK
{
    using BXFSDK.BXF;

    public static partial class StringResource
    {
    }
}
