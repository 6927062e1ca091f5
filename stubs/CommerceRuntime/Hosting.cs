// Stand-in of the commerce runtime SDK's hosting contracts, data annotations and of the namespaces that src/ imports
// without using anything from them: markers and attributes only, read by the host stand-in.
namespace Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    public interface IController
    {
    }

    public interface IEndpointContext
    {
        Task<TResponse> ExecuteAsync<TResponse>(Request request) where TResponse : Response;
    }

    public static class CommerceRoles
    {
        public const string Anonymous = "Anonymous";
        public const string Application = "Application";
        public const string Customer = "Customer";
        public const string Device = "Device";
        public const string Employee = "Employee";
        public const string Storefront = "Storefront";
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RoutePrefixAttribute : Attribute
    {
        public RoutePrefixAttribute(string prefix)
        {
            this.Prefix = prefix;
        }

        public string Prefix { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BindEntityAttribute : Attribute
    {
        public BindEntityAttribute(Type entityType)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class HttpGetAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class HttpPostAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class AuthorizationAttribute : Attribute
    {
        public AuthorizationAttribute(params string[] roles)
        {
        }
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts.Errors
{
    /// <summary>Imported by src/ with nothing used from it.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ColumnAttribute : Attribute
    {
        public ColumnAttribute(string name)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredAttribute : Attribute
    {
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.Entities
{
    /// <summary>Imported by src/ with nothing used from it.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.Entities.DataEntities
{
    /// <summary>Imported by src/ with nothing used from it.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.Handlers
{
    /// <summary>Imported by src/ with nothing used from it.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.Workflows
{
    /// <summary>Imported by src/ with nothing used from it.</summary>
    internal static class NamespaceMarker
    {
    }
}
