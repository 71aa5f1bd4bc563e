/*
 * What the host calls on each account's plug-in: its name, its template form, and start, stop and
 * reset of the run.
 */
using System.Threading.Tasks;

namespace Obsalin
{
    public interface IPlugin2
    {
        string Name();
        FrmTemplate PluginForm();
        void Stop();
        void ResetCount();
        Task Start();
    }
}
