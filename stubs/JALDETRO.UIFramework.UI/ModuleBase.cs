// Stands in for the UI framework that loads the module: the base class of a module.
namespace JALDETRO.UIFramework
{
    /// <summary>
    /// A module that the framework loads; ModuleMetadata maps its screen ids to their classes.
    /// </summary>
    public abstract class ModuleBase
    {
        public abstract string ModuleMetadata { get; }
    }
}
