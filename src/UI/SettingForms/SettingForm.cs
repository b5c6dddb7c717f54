/*
 * Contract for settings forms that persist their values when Save is called.
 */
using System.Windows.Forms;
using BraroBex.BraroBex;

namespace BraroBex.UI.SettingForms
{
    interface SettingForm
    {
        void Save();
    }
}
