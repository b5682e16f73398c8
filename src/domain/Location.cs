namespace ZALNODOR.src.domain
{
    /// <summary>
    /// A coordinate pair; the values are given and kept in latitude, longitude order.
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

        public Location(double lat, double lon)
        {
            Longitude = lon;
            Latitude = lat;
        }

        //Googleマップ用のURLが欲しい時は、こちらを使ってください。
        public string GoogleMapUrl
        {
            get
            {
                // The map query puts Latitude first, in the same order as SaveString.
                return $"https://www.google.com/maps?q={Latitude},{Longitude}";
            }
        }

        //保存する際は、こちらで　
        public string SaveString
        {
            get
            {
                // Saved as "lat,lon" with no fixed number format, so the decimal mark follows the
                // current culture.
                return $"{Latitude},{Longitude}";
            }
        }
    }
}
