/*
 * Checks that Experiment, RingTopology and GaussSeidelTask return their display names in the
 * language of the current thread's UI culture, Russian or English.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace ParaLab.Tests
{
    public class RussianInterfaceTests
    {
        [Theory]
        [InlineData("ru-RU", "Эмуляция", "Кольцо", "Метод Гаусса-Зейделя")]
        [InlineData("en-US", "Emulation", "Ring", "Gauss-Seidel")]
        public void TextsFollowTheUICulture(string culture, string experimentType, string topology, string method)
        {
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                // The task is sized from the ring's computers, processors and cores.
                RingTopology ring = new RingTopology();
                Assert.Equal(experimentType, new Experiment().ExperimentTypeName);
                Assert.Equal(topology, ring.TopologyName);
                Assert.Equal(method, new GaussSeidelTask(ring.NumComputers, ring.NumProcessors, ring.NumCores).MethodName);
            }
            finally
            {
                // Restoring the saved culture keeps the change from leaking into later tests run
                // on the same thread.
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }
    }
}
