/*
 * Query builder with an empty body, so all behavior comes from QueryParameterBuilder.
 */
namespace TORVATRA.Unity.Api
{
    public class PaymentQueryParameterBuilder : QueryParameterBuilder
    {
    }
}
