/*
 * Holds one sample for the real-time graph library: an integer time and a double value.
 */
using Righthand.RealtimeGraph;

namespace Calman
{
    public class RealtimeGraphItem : IGraphItem
    {
        public int Time { get; set; }
        public double Value { get; set; }
    }
    
}
