namespace ZALNODOR.src.views.custom_components
{
    public class PageNavigator
    {
    }
}
