// Stand-in for System.Deployment.Application (ClickOnce), compiled in place of System.Deployment
// off Windows: Mono's System.Deployment.dll holds no types. A program run here is never installed
// by ClickOnce, so IsNetworkDeployed is false and CurrentDeployment throws, as the real one does.
using System;

namespace System.Deployment.Application
{
    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message) : base(message) { }
    }

    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment() { }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("La aplicación no fue instalada por red (ClickOnce)."); }
        }

        public Version CurrentVersion
        {
            get { return null; }
        }
    }
}
