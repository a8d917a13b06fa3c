// The form's files name the shared library's Enums and Helpers namespaces by their last part
// (Enums.DeviceType, Helpers.General); these aliases give them that name in this project.
global using Enums = GARRALIA.SharedClasses.Enums;
global using Helpers = GARRALIA.SharedClasses.Helpers;
