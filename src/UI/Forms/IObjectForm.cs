/*
 * Contract for forms that refresh their displayed fields when UpdateFormField is called.
 */
namespace BraroBex.UI.Forms
{
    interface IObjectForm
    {
        void UpdateFormField();
    }
}
