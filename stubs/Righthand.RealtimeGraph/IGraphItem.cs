// Stand-in for the Righthand.RealtimeGraph library: only the graph item type that
// RealtimeGraphItem implements. On Windows the real library can replace this project.
namespace Righthand.RealtimeGraph
{
    public interface IGraphItem
    {
    }
}
