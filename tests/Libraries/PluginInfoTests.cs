using System.Collections.Generic;
using System.Linq;
using Plugin;
using Xunit;

namespace Tests.Libraries
{
    public class PluginInfoTests
    {
        [Fact]
        public void FindPlugins_FindsTheFourPluginsWithTheirKeys()
        {
            // The folder may also hold other plug-ins (e.g. the geodetic one of 004).
            var keys = new HashSet<string>(PluginInfo.FindPlugins().Select(p => p.CreateInstance().PluginKey));

            Assert.Superset(new HashSet<string>
            {
                "3A7A7298-DBFC-4479-BDA0-90164103BFD5", // Update2021
                "B615E842-6D20-49EA-B3C6-12478C1E93AE", // Linkage
                "C9EB3A08-9BF7-4744-BFEC-CD6147F6AB9A", // DamageInput
                "D7CEDD46-83E6-43E6-BC49-A50909F51948", // ElementExport
            }, keys);
        }
    }
}
