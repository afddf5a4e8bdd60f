// Stand-in for FFImageLoading.Maui: CachedImage is a plain Image here (no download or cache). See README "Stand-ins".
namespace FFImageLoading { }

namespace FFImageLoading.Maui
{
    public class CachedImage : Microsoft.Maui.Controls.Image { }
}
