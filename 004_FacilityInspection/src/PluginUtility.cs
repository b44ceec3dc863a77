/*
 * Converts a point between a rotated local X/Y frame and latitude/longitude by sending a JSON
 * argument to a geodetic plugin's Run method and reading its JSON reply back as a PointD. Each
 * public method builds its own argument string, and both share json2Object to turn the reply into
 * an object.
 */
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Plugin;


namespace FacilityInspection
{
    class PluginUtility
    {
        /// <summary>
        /// The private constructor stops instances from being created, so callers use the static
        /// methods directly.
        /// </summary>
        private PluginUtility()
        {
        }

        public static PointD Rotate2Laton(Plugin.IPlugin geodeticPlugin, double localX, double localY, double angle, double originLat, double originLon)
        {
            var pluginArg = getGeodeticPluginArg(localX, localY, angle, originLat, originLon);
            return json2Object<PointD>(geodeticPlugin.Run(pluginArg));
        }

        private static string getGeodeticPluginArg(double localX, double localY, double angle, double originLat, double originLon)
        {
            // InvariantCulture keeps '.' as the decimal separator, so a value such as 1.5 is
            // written as 1.5 and not 1,5, which keeps the JSON valid. The doubled braces are
            // escapes that string.Format turns into single literal braces.
            return string.Format(CultureInfo.InvariantCulture, @"
            {{ 
                ""LocalX"":{0}, 
                ""LocalY"":{1},
                ""AngleDegree"":{2},
                ""OriginLat"":{3},
                ""OriginLon"":{4}
            }}", localX, localY, angle, originLat, originLon);
        }

        public static PointD Laton2RotateXY(IPlugin geodeticPlugin, double LatonLat, double LatonLon, double angle, double originLat, double originLon)
        {
            var pluginArg = getGeodeticPluginArgRev(LatonLat, LatonLon, angle, originLat, originLon);
            return json2Object<PointD>(geodeticPlugin.Run(pluginArg));
        }

        private static string getGeodeticPluginArgRev(double latonLat, double latonLon, double angle, double originLat, double originLon)
        {
            // Only the first two keys differ from getGeodeticPluginArg; the angle and origin keys
            // are the same.
            return string.Format(CultureInfo.InvariantCulture, @"
            {{ 
                ""LatonLat"":{0}, 
                ""LatonLon"":{1},
                ""AngleDegree"":{2},
                ""OriginLat"":{3},
                ""OriginLon"":{4}
            }}", latonLat, latonLon, angle, originLat, originLon);
        }

        private static T json2Object<T>(string json)
        {
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                var serializer = new DataContractJsonSerializer(typeof(T));
                // The serializer reads the UTF-8 bytes and fills a T through its data contract,
                // and the result is cast back to T.
                return (T)serializer.ReadObject(ms);
            }
        }
    }
}
