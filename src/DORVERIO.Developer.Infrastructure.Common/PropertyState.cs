/*
 * Two property states: Normal, valued zero, and Changing.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common
{
    public enum PropertyState
    {
        Normal = 0,
        Changing = 1
    }
}
