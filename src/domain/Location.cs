namespace ZALNODOR.src.domain
{
    /// <summary>
    /// A coordinate pair; the values are kept in longitude, latitude order.
    /// </summary>
    public struct Location
    {
        /// <summary>
        /// 経度
        /// </summary>
        public double Longitude { get; private set; }

        /// <summary>
        /// 緯度
        /// </summary>
        public double Latitude { get; private set; }

        public Location(double lon, double lat)
        {
            Longitude = lon;
            Latitude = lat;
        }

        //Googleマップ用のURLが欲しい時は、こちらを使ってください。
        public string GoogleMapURl
        {
            get
            {
                // The map query puts Longitude first, in the same order as SaveString.
                return $"https://www.google.com/maps?q={Longitude},{Latitude}";
            }
        }

        //保存する際は、こちらで　
        public string SaveString
        {
            get
            {
                // Saved as "lon,lat" with no fixed number format, so the decimal mark follows the
                // current culture.
                return $"{Longitude},{Latitude}";
            }
        }
    }
}
