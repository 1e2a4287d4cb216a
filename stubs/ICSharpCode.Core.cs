// Stand-in for ICSharpCode.Core, the host's add-in core, which no package registry serves:
// only the members this module calls. MessageService uses the console for the host's message box.
namespace ICSharpCode.Core
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Resources;

    public static class ResourceService
    {
        private static readonly List<ResourceManager> resourceManagers = new List<ResourceManager>();

        public static void RegisterStrings(string baseResourceName, Assembly assembly)
        {
            resourceManagers.Add(new ResourceManager(baseResourceName, assembly));
        }

        public static string GetString(string name)
        {
            foreach (ResourceManager resourceManager in resourceManagers)
            {
                string text = resourceManager.GetString(name);
                if (text != null)
                {
                    return text;
                }
            }
            throw new KeyNotFoundException("Unknown resource string: " + name);
        }
    }

    public static class MessageService
    {
        public static bool AskQuestion(string question)
        {
            Console.WriteLine(question);
            return Console.ReadLine() == "y";
        }

        public static void ShowMessage(string message)
        {
            Console.WriteLine(message);
        }
    }
}
