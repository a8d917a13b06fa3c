// The form names the log box colours as Logger.TextBoxLogger beside `using SingletonLogger;`:
// Logger is the SingletonLogger.Logger namespace, which a using directive does not bring in.
global using Logger = SingletonLogger.Logger;
