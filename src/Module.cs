/*
 * Registers this module with the UI framework, giving the ViewModelMapper resource string as its
 * metadata.
 */
using System.Windows;

namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03
{
    /// <summary>
    /// Class : Module
    /// </summary>
    public class Module : JALDETRO.UIFramework.ModuleBase
    {
        public override string ModuleMetadata
        {
            get
            {
                return Properties.Resources.ViewModelMapper;
            }
        }
    }
}
