/*
 * Newtonsoft.Json model for a list of damage entries, where each entry has a kind and a location
 * given as a centre, a size and an angle. It also offers a two-entry sample set and a helper that
 * turns a location into an axis-aligned rectangle.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FacilityInspection
{
    [JsonObject]
    public class DeformationData
    {
        /// <summary>
        /// The JSON key names are given explicitly, so renaming a C# property does not change the
        /// serialized shape.
        /// </summary>
        [JsonProperty("henjyou")]
        public List<DdHenjyou> henjyou { get; set; }

        /// <summary>
        /// Builds a fixed sample with two entries; the second uses angle 45, so a rotated case is
        /// included.
        /// </summary>
        public static DeformationData getSampleData()
        {
            return new DeformationData
            {
                henjyou = new List<DdHenjyou>()
                {
                    new DdHenjyou()
                    {
                        kind = "ひび割れ",
                        location = new DdLocation()
                        {
                            centerX = 730,
                            centerY = 480,
                            height = 270,
                            width = 230,
                            angle = 0,
                        }
                    },
                    new DdHenjyou()
                    {
                        kind = "剥落",
                        location = new DdLocation()
                        {
                            centerX = 290,
                            centerY = 860,
                            height = 220,
                            width = 180,
                            angle = 45,
                        }
                    },
                },
            };
        }
    }


    [JsonObject]
    public class DdHenjyou
    {
        [JsonProperty("kind")]
        public string kind { get; set; }

        [JsonProperty("location")]
        public DdLocation location { get; set; }
    }

    [JsonObject]
    public class DdLocation
    {
        [JsonProperty("centerX")]
        public int centerX { get; set; }
        [JsonProperty("centerY")]
        public int centerY { get; set; }

        [JsonProperty("height")]
        public int height { get; set; }
        [JsonProperty("width")]
        public int width { get; set; }
        [JsonProperty("angle")]
        public int angle { get; set; }

        public System.Drawing.Rectangle getRectangle()
        {
            // The centre is shifted back by half the size using integer division, and the angle is
            // not used. For example, centerX 730 and width 230 give a left edge of 615; an odd
            // width of 231 also gives 115 as the half, so the left edge is still 615.
            return new System.Drawing.Rectangle(centerX - width / 2,centerY - height / 2, width, height);
        }

    }
}
