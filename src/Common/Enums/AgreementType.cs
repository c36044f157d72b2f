/*
 * The kind of an agreement; Rent is the zero value that a DTO gets if the field is unset.
 */
namespace Common.Enums;

public enum AgreementType
{
    Rent,
    Service,
    Other
}
