/*
 * All calls return a bool for success, and reads return data through ref arguments and arrays the
 * caller supplies. OpenDevice must come first, because the tests show reads failing once the board
 * is closed.
 */
#:project ../src/MimeVel.csproj
// Opens the board, goes once through each job of MimeVel, printing what each call gives, and closes it.
using static MimeVel.MimeVel;

Console.WriteLine($"OpenDevice(): {OpenDevice()}");
Console.WriteLine($"SetOutputSignal(3, 1): {SetOutputSignal(3, 1)}");
Console.WriteLine($"SetOutputSignal([4, 5], [2, 3]): {SetOutputSignal(new[] { 4, 5 }, new[] { 2, 3 })}");
int value = 0;
Console.WriteLine($"GetInputSignal(3): {GetInputSignal(3, ref value)}, value {value}");
// Buffers of 16 fit the board's 16 ports. Each read sets its length argument to the count it
// filled, and [..len] prints only those entries.
int[] inputs = new int[16], outputs = new int[16];
int inputLen = 0, outputLen = 0;
Console.WriteLine($"GetAllInputSignal: {GetAllInputSignal(inputs, ref inputLen)}, inputs {string.Join(",", inputs[..inputLen])}");
Console.WriteLine($"GetInputOutputSignal: {GetInputOutputSignal(inputs, ref inputLen, outputs, ref outputLen)}, " +
    $"inputs {string.Join(",", inputs[..inputLen])}, outputs {string.Join(",", outputs[..outputLen])}");
Console.WriteLine($"SetLight(0, 1): {SetLight(0, 1)}");
Console.WriteLine($"CloseLight(0): {CloseLight(0)}");
Console.WriteLine($"CloseDevice(): {CloseDevice()}");
