/*
 * Plug-in stand-in: the Mobile Ads banner size. The game only names it in its banner client
 * interface; it holds a width and a height.
 */
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public int Width { get; private set; }
        public int Height { get; private set; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
