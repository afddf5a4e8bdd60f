using Microsoft.Maui;

namespace LocoMark.Models;

/// <summary>
/// Contract for a banner ad view.
/// </summary>
public interface IBannerAd : IView, IElement, ITransform
{
    /// <summary>
    /// Ad unit identifier; the contract sets no format or null rule.
    /// </summary>
    string AdUnitId { get; set; }
}
