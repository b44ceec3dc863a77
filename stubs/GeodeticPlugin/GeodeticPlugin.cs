// Stand-in for the geodetic plug-in "世界測地系算出プラグイン" that 004 (PluginUtility,
// ExportPartsAdaptor) calls and that no folder holds. It converts local XY (metres about the
// origin; the local +Y axis points at the bearing AngleDegree, clockwise from true north) to
// latitude/longitude and back with an equirectangular
// approximation around the origin, which is close enough for a structure a few hundred metres wide.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace GeodeticPlugin
{
    public class Geodetic : Plugin.IPlugin
    {
        public string Description => "局所座標と世界測地系（緯度・経度）を相互に変換するプラグインです。";
        public string Name => "世界測地系算出プラグイン";
        public string PluginKey => "5E0D3F7A-2B1C-4D8E-9A6F-0C7B8E4D2A19";
        public string Version => System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>地球の長半径 (GRS80, m)</summary>
        const double R = 6378137.0;

        [DataContract]
        class Arg
        {
            [DataMember] public double? LocalX;
            [DataMember] public double? LocalY;
            [DataMember] public double? LatonLat;
            [DataMember] public double? LatonLon;
            [DataMember] public double AngleDegree;
            [DataMember] public double OriginLat;
            [DataMember] public double OriginLon;
        }

        /// <summary>
        /// {LocalX, LocalY, AngleDegree, OriginLat, OriginLon} → {"x":経度,"y":緯度}、
        /// {LatonLat, LatonLon, AngleDegree, OriginLat, OriginLon} → {"x":X,"y":Y} (m)
        /// </summary>
        public string Run(string arg)
        {
            Arg a;
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(arg)))
            {
                a = (Arg)new DataContractJsonSerializer(typeof(Arg)).ReadObject(ms);
            }
            double t = a.AngleDegree * Math.PI / 180.0;
            double lat0 = a.OriginLat * Math.PI / 180.0;
            double x, y;
            if (a.LocalX.HasValue && a.LocalY.HasValue)
            {
                // 局所座標を方位角（真北から時計回り）だけ回して東・北方向の距離にし、原点の周りで緯度・経度にする
                double east = a.LocalX.Value * Math.Cos(t) + a.LocalY.Value * Math.Sin(t);
                double north = -a.LocalX.Value * Math.Sin(t) + a.LocalY.Value * Math.Cos(t);
                y = a.OriginLat + north / R * 180.0 / Math.PI;
                x = a.OriginLon + east / (R * Math.Cos(lat0)) * 180.0 / Math.PI;
            }
            else if (a.LatonLat.HasValue && a.LatonLon.HasValue)
            {
                double north = (a.LatonLat.Value - a.OriginLat) * Math.PI / 180.0 * R;
                double east = (a.LatonLon.Value - a.OriginLon) * Math.PI / 180.0 * R * Math.Cos(lat0);
                x = east * Math.Cos(t) - north * Math.Sin(t);
                y = east * Math.Sin(t) + north * Math.Cos(t);
            }
            else
            {
                throw new ArgumentException("座標が指定されていません。", nameof(arg));
            }
            return "{\"x\":" + x.ToString("R", CultureInfo.InvariantCulture) + ",\"y\":" + y.ToString("R", CultureInfo.InvariantCulture) + "}";
        }
    }
}
