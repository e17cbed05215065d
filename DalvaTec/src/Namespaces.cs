// Namespaces that Validator_XMLRelation imports; nothing in them is used.
namespace DalvaTec.Service.Model { }
namespace DalvaTec.Data.DB { }
namespace DalvaTec.Xml { }
