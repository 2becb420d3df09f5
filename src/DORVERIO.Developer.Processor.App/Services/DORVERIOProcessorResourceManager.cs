/*
 * Shared resource manager for the processor app. It loads strings from the named properties
 * resource base and also accepts ProcessorUIResource keys alongside those the base class accepts.
 */
using System;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Processor.UI.Services;

namespace DORVERIO.Developer.Processor.App.Services
{
  public class DORVERIOProcessorResourceManager : ResourceManagerBase
  {
    private static readonly DORVERIOProcessorResourceManager _instance = new DORVERIOProcessorResourceManager();

    private DORVERIOProcessorResourceManager()
      : base("DORVERIO.Developer.Processor.App.Properties")
    {
    }

    public static DORVERIOProcessorResourceManager Instance
    {
      get
      {
        return _instance;
      }
    }

    /// <summary>
    /// Widens the accepted enum types to include ProcessorUIResource, and otherwise falls back to
    /// the base class's check.
    /// </summary>
    protected override bool IsValidEnum(Enum resource)
    {
      return resource is ProcessorUIResource || base.IsValidEnum(resource);
    }
  }
}
