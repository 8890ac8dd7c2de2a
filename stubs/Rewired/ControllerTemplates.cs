// Stand-in for the two Rewired interfaces that src/Rewired/IFlightPedalsTemplate.cs extends.
namespace Rewired
{
    public interface IControllerTemplate { }

    public interface IControllerTemplateAxis { }
}
