/*
 * Registers an extension application whose Initialize and Terminate hooks do nothing.
 */
using AstRun = Autodesk.AdvanceSteel.Runtime;

namespace AsToFabtrol
{
    public sealed class Plugin : AstRun.IExtensionApplication
    {
        void AstRun.IExtensionApplication.Initialize() 
        { 
        }

        void AstRun.IExtensionApplication.Terminate() 
        { 
        }
    }

}
