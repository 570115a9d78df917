/*
 * Checks that every Refit interface in the core API namespace gets an implementation whose type
 * lives in the same assembly as the interfaces, and that the phone validator accepts a full +7
 * number while refusing a wrong prefix, a short number and an empty one.
 */
using System.Net.Http;
using System.Reflection;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Services.Http.Api;
using Refit;
using Xunit;

namespace Galralio.Tests
{
    public class CoreTests
    {
        [Fact]
        public void EveryApiGetsItsCommittedImplementation()
        {
            var apis = typeof(IAccountApi).Assembly.GetTypes()
                .Where(t => t.IsInterface && t.Namespace == typeof(IAccountApi).Namespace && t.Name.EndsWith("Api"))
                .ToArray();
            // No request is ever sent; the client only gives RestService.For something to build
            // each implementation around.
            var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:9/") };
            // The interface type is known only at run time, so the generic For(HttpClient,
            // RefitSettings) overload is found by reflection and closed with MakeGenericMethod for
            // each interface.
            var forMethod = typeof(RestService).GetMethods()
                .Single(m => m.Name == nameof(RestService.For) && m.IsGenericMethod && m.GetParameters().Length == 2
                             && m.GetParameters()[0].ParameterType == typeof(HttpClient)
                             && m.GetParameters()[1].ParameterType == typeof(RefitSettings));

            // Without this, a filter that matched no interface would let the loop below pass
            // without checking anything.
            Assert.NotEmpty(apis);
            foreach (var api in apis)
            {
                var implementation = forMethod.MakeGenericMethod(api).Invoke(null, new object[] { client, new RefitSettings() });
                Assert.Equal(typeof(IAccountApi).Assembly, implementation.GetType().Assembly);
            }
        }

        [Fact]
        public void PhoneValidatorWantsThePrefixAndElevenDigits()
        {
            var validator = new PhoneValidator();

            Assert.True(validator.Validate("+7 (912) 345-67-89").IsValid);
            // A number starting with 8 is refused with PrefixError itself, which keeps a wrong
            // prefix apart from a wrong length.
            Assert.Equal(validator.PrefixError, validator.Validate("8 (912) 345-67-89").ErrorMessage);
            Assert.False(validator.Validate("+7 (912) 345-67").IsValid);
            Assert.False(validator.Validate("").IsValid);
        }
    }
}
