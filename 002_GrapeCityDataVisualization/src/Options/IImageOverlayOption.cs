namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// image overlay option.
    /// </summary>
    public interface IImageOverlayOption : IAnnotationOverlayOption
    {
        /// <summary>
        /// image width..
        /// </summary>
        double? width { get; set; }

        /// <summary>
        /// image height.
        /// </summary>
        double? height { get; set; }

        /// <summary>
        /// the rotate angle of the image.
        /// </summary>
        double? angle { get; set; }

        /// <summary>
        /// image source. {
        ///   type: url | svg | dataURI;
        ///   url: string;    // type = 'url'.
        ///   svg: stirng;    // type = 'svg'.
        ///   mimeType: 'png' | 'svg+xml';
        ///   base64: string  // type = 'dataURI' and mimeType = 'png'.
        ///   base64EncodedText: string; // type = 'dataURI' and mimeType = 'svg+xml'.
        /// }
        /// </summary>
        string source { get; set; }
    }
}
