/*
 * Minimal slip header contract exposing only the IntDate slip date.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public interface IInputSlipHeader
    {
        IntDate Date { get; set; }
    }
}
