// Browser helpers the UI calls through JS interop (IInteropService, KeyBoardComp): network state,
// camera, HTML receipt printing, the H10 terminal's print agent and scrolling.
(function () {
    window.evvaRexetwork = {
        isOnline: () => navigator.onLine
    };

    const cameraKey = 'evvarex.camera.default';
    let stream = null;

    window.lanretixCamera = {
        // phones and tablets take the picture with the device's own camera screen
        prefersNativeCapture: () => window.matchMedia('(pointer: coarse)').matches,
        getAvailableCameras: async () => {
            if (!navigator.mediaDevices?.enumerateDevices) return [];
            const devices = await navigator.mediaDevices.enumerateDevices();
            return devices.filter(d => d.kind === 'videoinput').map(d => d.label || d.deviceId);
        },
        getDefaultCameraLabel: () => localStorage.getItem(cameraKey) || '',
        setDefaultCameraLabel: (label) => localStorage.setItem(cameraKey, label || ''),
        startPreview: async (video, label) => {
            window.lanretixCamera.stopPreview();
            if (!navigator.mediaDevices?.getUserMedia) return false;
            try {
                const devices = await navigator.mediaDevices.enumerateDevices();
                const device = devices.find(d => d.kind === 'videoinput' && (d.label === label || d.deviceId === label));
                stream = await navigator.mediaDevices.getUserMedia({
                    video: device ? { deviceId: { exact: device.deviceId } } : true
                });
                video.srcObject = stream;
                await video.play();
                return true;
            } catch {
                return false;
            }
        },
        stopPreview: () => {
            if (stream) {
                stream.getTracks().forEach(t => t.stop());
                stream = null;
            }
        },
        captureJpegPayload: (video) => {
            const canvas = document.createElement('canvas');
            canvas.width = video.videoWidth;
            canvas.height = video.videoHeight;
            canvas.getContext('2d').drawImage(video, 0, 0);
            const dataUrl = canvas.toDataURL('image/jpeg', 0.85);
            return { base64: dataUrl.substring(dataUrl.indexOf(',') + 1), previewDataUrl: dataUrl };
        }
    };

    window.lanretixParkingPrint = {
        // prints the receipt HTML through a hidden frame and the browser's print dialog
        printHtml: (html) => {
            const frame = document.createElement('iframe');
            frame.style.position = 'fixed';
            frame.style.width = '0';
            frame.style.height = '0';
            frame.style.border = '0';
            document.body.appendChild(frame);
            frame.contentDocument.open();
            frame.contentDocument.write(html);
            frame.contentDocument.close();
            frame.contentWindow.focus();
            frame.contentWindow.print();
            setTimeout(() => frame.remove(), 1000);
            return true;
        }
    };

    // The H10 terminal's print agent is a native bridge the terminal's browser puts on the page
    // (window.H10PrintAgent); on any other device the calls answer that it is not there.
    const agent = () => window.H10PrintAgent;
    const missing = { ok: false, detail: 'H10 print agent not available' };
    window.lanretixH10Print = {
        isAvailable: () => !!agent(),
        getTerminalConfig: async () => agent() ? await agent().getTerminalConfig() : { ok: false },
        printEntryTicket: async (jobId, plate, entrada, empresa) => agent() ? await agent().printEntryTicket(jobId, plate, entrada, empresa) : missing,
        printBarcode: async (barcode) => agent() ? await agent().printBarcode(barcode) : missing,
        printEscPosBase64: async (escPosBase64, jobId) => agent() ? await agent().printEscPosBase64(escPosBase64, jobId) : missing,
        testPrintHello: async () => agent() ? await agent().testPrintHello() : missing.detail
    };

    window.lanretixScroll = {
        scrollIntoView: (element) => element?.scrollIntoView({ behavior: 'smooth', block: 'nearest' })
    };
})();
