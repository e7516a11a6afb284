using System.Diagnostics;
using System.Linq;

namespace RestartMDQSB
{
    class Program
    {
        static void Main(string[] args)
        {
            // MDQSB 프로세스 이름 (확장자 .exe 제외)
            string processName = "Minevra-QS-Background";
            Process mdqsbProcess = null;

            // 실행 중인 프로세스 찾기
            Process[] processes = Process.GetProcessesByName(processName);

            if (processes.Length > 0)
            {
                // If several instances match, only the first is restarted.
                mdqsbProcess = processes.FirstOrDefault();

                try
                {
                    // 프로세스 경로 저장 (재실행을 위해)
                    string processPath = mdqsbProcess.MainModule.FileName;
                    mdqsbProcess.Kill();

                    System.Threading.Thread.Sleep(2000); // 2초 대기

                    // 파일 경로로 다시 실행
                    ProcessStartInfo psi = new ProcessStartInfo
                    {
                        FileName = processPath,
                        Verb = "runas", // 관리자 권한으로 실행
                        UseShellExecute = true
                    };
                    Process.Start(psi);
                }
                catch (System.Exception e)
                {
                    // 오류 발생 시 실패로 종료 (이미 종료되었거나 권한이 없는 경우)
                    System.Console.Error.WriteLine(e.Message);
                    System.Environment.ExitCode = 1;
                }
            }
        }
    }
}
