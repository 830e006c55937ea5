// Read by Push.GetProductShortName and GetConfigPath.
[assembly: Push.ProductShortName("Gardetec System Recovery")]
