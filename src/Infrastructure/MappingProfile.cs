/*
 * AutoMapper copies properties with matching names, so each map here relies on the paired types
 * sharing those names. Services map DTOs to entities on create and update, and entities to DTOs on
 * read.
 */
using AutoMapper;
using BLL.DTO.Agreements;
using BLL.DTO.Contracts;
using BLL.DTO.Documents;
using BLL.DTO.Employees;
using BLL.DTO.Equipment;
using BLL.DTO.Expenses;
using BLL.DTO.Flats;
using BLL.DTO.Inspection;
using BLL.DTO.Invoices;
using DAL;
using Web.Models.API.Agreements;
using Web.Models.API.Documents;
using Web.Models.API.Employees;
using Web.Models.API.Equipments;
using Web.Models.API.Expenses;
using Web.Models.API.Flats;
using Web.Models.API.Inspection;
using Web.Models.API.Invoices;
using Web.Models.API.RentalContracts;

namespace Web.Infrastructure;

// Every map of the program: view models to DTOs and back, DTOs to entities and back.
public class MappingProfile : Profile
{
    public MappingProfile()
    {
        CreateMap<AgreementCreateVM, AgreementCreateDTO>();
        CreateMap<AgreementUpdateVM, AgreementUpdateDTO>();
        CreateMap<AgreementDTO, AgreementVM>();
        // Copies FlatId and FilePaths too; CreateTime is left for SaveChangesAsync.
        CreateMap<AgreementCreateDTO, Agreement>();
        // Used by Change on a tracked row, so Agreement fields missing from the update DTO keep
        // their values.
        CreateMap<AgreementUpdateDTO, Agreement>();
        CreateMap<Agreement, AgreementDTO>();

        CreateMap<DocumentCreateVM, DocumentCreateDTO>();
        CreateMap<DocumentDTO, DocumentVM>();
        CreateMap<DocumentCreateDTO, Document>();
        CreateMap<Document, DocumentDTO>();

        CreateMap<EmployeeCreateVM, EmployeeCreateDTO>();
        CreateMap<EmployeeUpdateVM, EmployeeUpdateDTO>();
        CreateMap<EmployeeDTO, EmployeeVM>();
        // Carries the already hashed Password from EmployeeService.Create into User.Password.
        CreateMap<EmployeeCreateDTO, User>();
        CreateMap<EmployeeUpdateDTO, User>();
        // EmployeeDTO has no Password or RefreshToken, so neither leaves the User row through this
        // map.
        CreateMap<User, EmployeeDTO>();
        // Only FirstName, LastName and Email are copied, for the expense reminder.
        CreateMap<User, TenantDTO>();

        CreateMap<EquipmentCreateVM, EquipmentCreateDTO>();
        CreateMap<EquipmentUpdateVM, EquipmentUpdateDTO>();
        CreateMap<EquipmentDTO, EquipmentVM>();
        CreateMap<EquipmentCreateDTO, Equipment>();
        CreateMap<EquipmentUpdateDTO, Equipment>();
        CreateMap<Equipment, EquipmentDTO>();

        CreateMap<ExpensesCreateVM, ExpensesCreateDTO>();
        CreateMap<ExpensesUpdateVM, ExpensesUpdateDTO>();
        CreateMap<ExpensesDTO, ExpensesVM>();
        // Expense time fields other than StartDate are left for SaveChangesAsync to stamp.
        CreateMap<ExpensesCreateDTO, Expenses>();
        CreateMap<ExpensesUpdateDTO, Expenses>();
        CreateMap<Expenses, ExpensesDTO>();

        CreateMap<FlatCreateVM, FlatCreateDTO>();
        CreateMap<FlatUpdateVM, FlatUpdateDTO>();
        CreateMap<FlatDTO, FlatVM>();
        CreateMap<FlatContractDTO, FlatContractVM>();
        CreateMap<RentalContractDTO, RentalContractVM>();
        // LandlordId and EmployeeId reach the Flat row through this map.
        CreateMap<FlatCreateDTO, Flat>();
        CreateMap<Flat, FlatDTO>();
        CreateMap<RentalContract, RentalContractDTO>();

        CreateMap<InspectionCreateVM, InspectionCreateDTO>();
        CreateMap<InspectionDTO, InspectionVM>();
        CreateMap<InspectionCreateDTO, Inspection>();
        CreateMap<Inspection, InspectionDTO>();

        CreateMap<InvoiceCreateVM, InvoiceCreateDTO>();
        CreateMap<InvoiceUpdateVM, InvoiceUpdateDTO>();
        CreateMap<InvoiceDTO, InvoiceVM>();
        CreateMap<InvoiceCreateDTO, Invoice>();
        CreateMap<InvoiceUpdateDTO, Invoice>();
        CreateMap<Invoice, InvoiceDTO>();
    }
}
