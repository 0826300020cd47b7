namespace Brimeto.Ssi { }
