/*
 * Shared enums; the ErrorCode names Success, SUCCESS and OK are aliases of Succeded, all zero.
 */
using System.Xml.Serialization;

namespace LightboxCore
{
    public enum ServiceEnvironment { Production, Staging, QA, Development}
    public enum ErrorCode { Succeded = 0, Failed, UnknownError, EXTERNAL_ERROR, Success = Succeded, SUCCESS = Succeded, OK = Succeded }
}
