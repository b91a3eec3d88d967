using System;
using System.Reflection;
using Autofac;

namespace DorvaRen
{
    /// <summary>
    /// Marks a class that the container registers as its interfaces: one shared instance when
    /// Singleton is true, a new one for each Resolve otherwise.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class )]
    public class RegisterAttribute : Attribute
    {
        public bool Singleton { get; set; }
    }

    public static class DependencyInjection
    {
        private static readonly Lazy<IContainer> container = new Lazy<IContainer>(Build);

        public static IContainer Container
        {
            get
            {
                return container.Value;
            }
        }

        private static IContainer Build()
        {
            var builder = new ContainerBuilder();
            foreach ( var type in typeof(DependencyInjection).Assembly.GetTypes() )
            {
                var register = type.GetCustomAttribute<RegisterAttribute>();
                if ( register == null )
                    continue;
                var registration = builder.RegisterType(type).AsImplementedInterfaces();
                if ( register.Singleton )
                    registration.SingleInstance();
                else
                    registration.InstancePerDependency();
            }
            return builder.Build();
        }
    }
}
